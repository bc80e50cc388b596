/*
 * Starts the application on an STA thread, enables visual styles with GDI text rendering by
 * default, and runs MainForm's message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace Fentalio
{
    /// <summary>
    /// Program
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
