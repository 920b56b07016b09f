/*
 * Starts the program through the Visual Basic application framework, limiting it to one running
 * instance and creating Form1 as its main window.
 */
using Microsoft.VisualBasic.ApplicationServices;

namespace WinStart
{
    public class SingleInstanceController : WindowsFormsApplicationBase
    {
        [System.STAThread]
        public static void Main(string[] args)
        {
            new SingleInstanceController().Run(args);
        }

        public SingleInstanceController()
        {
            // A later launch then raises StartupNextInstance in this process instead of opening a
            // second window.
            IsSingleInstance = true;

            // method will be executed when a second instance occurs
            StartupNextInstance += this_StartupNextInstance;
        }

        public void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new Form1();
        }
    }
}
