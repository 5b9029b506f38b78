/*
 * Holds one instance of each window, created by Lazy on the first use of its property and reused
 * afterwards. Because closing MainWindow only hides it, the same instance is shown again each
 * time.
 */
using System;

namespace Solsalor
{
    /// <summary>
    /// The program's windows, each created once on first use.
    /// </summary>
    public static class Global
    {
        private static readonly Lazy<NotifyWindow> notifyWindow = new Lazy<NotifyWindow>(() => new NotifyWindow());
        private static readonly Lazy<MainWindow> mainWindow = new Lazy<MainWindow>(() => new MainWindow());
        private static readonly Lazy<LoginWindow> loginWindow = new Lazy<LoginWindow>(() => new LoginWindow());

        public static NotifyWindow NotifyWindow { get { return notifyWindow.Value; } }

        public static MainWindow MainWindow { get { return mainWindow.Value; } }

        public static LoginWindow LoginWindow { get { return loginWindow.Value; } }
    }
}
