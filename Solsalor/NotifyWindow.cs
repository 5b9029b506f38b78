/*
 * Hosts the tray icon in a window that is zero-sized, borderless and kept off the taskbar. The
 * menu's Open item shows the main window when Login.xml exists and the login window otherwise.
 * Exit removes the icon, closes the login window and calls App.ShutMeDown.
 */
using System;
using System.Windows;
using Forms = System.Windows.Forms;

namespace Solsalor
{
    /// <summary>
    /// A hidden window that holds the tray icon and its menu.
    /// </summary>
    public class NotifyWindow : Window
    {
        private readonly Forms.NotifyIcon _notifyIcon;

        public NotifyWindow()
        {
            Width = 0;
            Height = 0;
            WindowStyle = WindowStyle.None;
            ShowInTaskbar = false;

            var menu = new Forms.ContextMenuStrip();
            menu.Items.Add(Properties.Resources.Notfiy_Open, null, Notify_Open);
            menu.Items.Add(Properties.Resources.Notify_Exit, null, Notify_Exit);
            _notifyIcon = new Forms.NotifyIcon
            {
                Icon = System.Drawing.Icon.FromHandle(Properties.Resources.solsalorLogo.GetHicon()),
                Text = "EasySync",
                ContextMenuStrip = menu,
                Visible = true,
            };
        }

        private void Notify_Open(object sender, EventArgs e)
        {
            if (Common.LoginSessionManager.IsLoggedIn())
            {
                // LoadDetails rereads Login.xml, so the window shows the latest sync and each
                // account's signature status.
                Global.MainWindow.LoadDetails();
                Global.MainWindow.Show();
            }
            else
            {
                Global.LoginWindow.Show();
            }
        }

        private void Notify_Exit(object sender, EventArgs e)
        {
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
            Global.LoginWindow.CloseWindowForcely();
            ((App)Application.Current).ShutMeDown();
        }
    }
}
