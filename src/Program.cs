namespace CDCE62005_GUI
{
    using System;
    using System.Windows.Forms;
    using CDCE62005_GUI.MainGUI;

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainGUIForm());
        }
    }
}
