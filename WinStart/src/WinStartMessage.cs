/*
 * Static helpers show modal message boxes titled with FileManager.ApplicationName. They differ
 * only in button set and icon. The yes/no and OK/cancel variants return the DialogResult so
 * callers can branch on the user's choice, while the rest return nothing.
 */
using System.Windows.Forms;

namespace WinStart
{
    public class WinStartMessage
    {
        /// <summary>
        /// Every member is static, so creating an instance gives no extra behaviour.
        /// </summary>
        public WinStartMessage()
        {
        }

        public static void ShowWarning(string MessageText)
        {
            MessageBox.Show(MessageText, FileManager.ApplicationName,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Warning);
        }

        public static void ShowInfo(string MessageText)
        {
            MessageBox.Show(MessageText, FileManager.ApplicationName ,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Information);
        }

        public static DialogResult ShowWarningYesNo(string MessageText)
        {
            return MessageBox.Show(MessageText, FileManager.ApplicationName,
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Warning);
        }

        public static DialogResult ShowWarningOkCancel(string MessageText)
        {
            return MessageBox.Show(MessageText, FileManager.ApplicationName,
                                          MessageBoxButtons.OKCancel,
                                          MessageBoxIcon.Warning);
        }
        
        public static void ShowError(string MessageText)
        {
            MessageBox.Show(MessageText, FileManager.ApplicationName,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error);
        }

       

    }
}
