/*
 * Starts the tool on an STA thread, sets rendering before any window exists, then runs Form1.
 */
using System;
using System.Windows.Forms;

namespace E6_WF_Display_Tool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
