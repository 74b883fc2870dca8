/*
 * Starts the Windows Forms message loop on an STA thread with visual styles enabled, running
 * FormMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace EvtaLor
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
            Application.Run(new FormMain());
        }
    }
}
