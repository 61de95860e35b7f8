/*
 * Turns on visual styles and GDI text rendering, which must happen before any window exists, then
 * runs MainFrm until it closes.
 */
using System;
using System.Windows.Forms;

namespace MiviVio
{
    static class Program
    {
        /// <summary>
        /// Starts the player's main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrm());
        }
    }
}
