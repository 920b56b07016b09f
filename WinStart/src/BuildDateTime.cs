/*
 * The build date and time that the automatic assembly version ("1.0.*") encodes: the build number
 * counts the days since 1 January 2000, the revision half the seconds since midnight.
 */
using System;

namespace WinStart
{
	public partial class TransparentAboutDialog
	{
		internal static string GetBuildDateTime(Version version)
		{
			DateTime built = new DateTime(2000, 1, 1).AddDays(version.Build).AddSeconds(version.Revision * 2);
			return built.ToString();
		}
	}

	public partial class AboutDialog
	{
		private string GetBuildDateTime(Version version)
		{
			return TransparentAboutDialog.GetBuildDateTime(version);
		}
	}
}
