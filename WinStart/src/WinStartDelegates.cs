/*
 * Nests four void callback signatures inside one class, so callers name them through
 * WinStartDelegates.
 */
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using StarterCalculations;

namespace WinStart
{
    public class WinStartDelegates
    {
        public delegate void ClipBoardDelegate();
        /// <summary>
        /// MarshalAs U1 passes the bool as one byte when this delegate crosses into unmanaged code.
        /// </summary>
        public delegate void DialogCheckBoxDelegate([MarshalAs(UnmanagedType.U1)] bool NewState);
        public delegate void DialogUpdateDelegate(string NewValue);
        public delegate void PrintDelegate();

    }

}
