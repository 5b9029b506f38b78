using Solsalor.Branding;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;

namespace Solsalor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Startup work runs in the handler so it starts only after the Application object is
            // fully constructed.
            Startup += App_Startup;
        }

        private async void App_Startup(object sender, StartupEventArgs e)
        {
            //temporärer hack, damit die MessageBox mit dem Windows MessageBox.Show() nach vorne gerückt wird
            Global.NotifyWindow.Show();
            Global.NotifyWindow.Hide();
            Global.LoginWindow.Show();

            /* 
                Check for which brand
                and adapt the urls accordingly
            */
            if (BrandingHelper.isMelvalin)
            {
                ConfigurationManager.AppSettings["apiUrl"] = "https://signatures.partner-brand.example/api/easysync/v2";
                ConfigurationManager.AppSettings["webHost"] = "https://signatures.partner-brand.example/";
            }
            
            var sFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "solsalor", "Login.xml");
            // Startup sync and the timer handlers are set up only when a saved Login.xml exists in
            // the user's roaming AppData "solsalor" folder. Otherwise nothing syncs until the user
            // starts it.
            if (System.IO.File.Exists(sFile))
            {
                // The sender of SyncEnds carries the status code, not the raising object, so the
                // cast depends on that convention.
                Common.SolsalorBL.Instance.SyncEnds += (object o, EventArgs args) =>
                {
                    var returnCode = (Common.SolsalorStatusCodes)o;
                    switch (returnCode)
                    {
                        case Common.SolsalorStatusCodes.SUCCESS:
                        // Convert.ToInt32 returns 0 for a missing setting and throws on a
                        // non-numeric one.
                        case Common.SolsalorStatusCodes.SUCCESS_NOT_LOGGEDIN:
                            //im Abstand vom n-Minuten prüfen, ob Benutzer versichert ist
                            Global.MainWindow.StartTimer(Convert.ToInt32(ConfigurationManager.AppSettings["sync_timer_interval"]));

                            break;
                        // Every other status, including connection failures, retries after one
                        // minute.
                        default:
                            //im Abstand von einer Minute prüfen zwecks Wiederholung
                            Global.MainWindow.StartTimer(1);
                            break;
                    }
                };

                Common.SolsalorBL.Instance.RestartOutlook += (object o, EventArgs ev) =>
                {
                    var outlookProcess = Process.GetProcessesByName("OUTLOOK");
                    //enable restart-message per Setting
                    var suppressNotificationsSetting = ConfigurationManager.AppSettings["SuppressNotifications"];
                    // A missing setting keeps the prompt. A value that is not "true" or "false"
                    // throws a FormatException here.
                    if (suppressNotificationsSetting != null && Convert.ToBoolean(suppressNotificationsSetting) == true)
                    {
                        return;
                    }

                    // The prompt appears only when an OUTLOOK process is already running, so a
                    // closed Outlook is never started.
                    if(outlookProcess.Any()) { 
                        var messageBox = new CustomMessageBox();
                        if (messageBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Common.OfficeOutlookApi.QuitOutlook();
                            // This blocks the thread that raised RestartOutlook for two seconds
                            // between quitting and starting.
                            Thread.Sleep(2000);
                            Common.OfficeOutlookApi.StartOutlook();
                        }
                    }
                };

                // Sync() is called without arguments here, unlike the button path, which passes
                // (true, true).
                await this.Dispatcher.Invoke(async () =>
                {
                    await Common.SolsalorBL.Instance.Sync();
                });
            }

        }

        //
        // Zusammenfassung:
        //     Shuts down the dispatcher that is associated with this context.
        public void ShutMeDown()
        {
            this.Dispatcher.InvokeShutdown();
        }
    }
}
