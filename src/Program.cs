using System;
using System.Windows.Forms;

namespace SmartCastStudio
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new velvilix.mainwindow.SmartCastStudio());
        }
    }
}
