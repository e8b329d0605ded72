/*
 * Shows the update window only when no other running instance holds a mutex named after the
 * product name; a second launch just shows a notice and exits.
 */
using System;
using System.Windows.Forms;

namespace TCP软件更新客户端
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool flag;
            // Because the mutex is created already owned, flag becomes true only in the process
            // that created it and false when another instance created it first.
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, Application.ProductName, out flag);
            if (flag)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new updata());
                // Released only after the window closes, so the guard lasts the whole session.
                mutex.ReleaseMutex();
            }
            else
            {
                MessageBox.Show("程序已经启动，请勿重复启动!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
