/*
 * Enables visual styles and runs the message loop with Form2 as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace TestProject
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new Form2());
        }
    }
}
