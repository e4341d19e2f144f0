/*
 * Enables visual styles and runs frmMain as the main window on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace 三才五格宝宝取名软件
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
