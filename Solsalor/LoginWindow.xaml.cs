/*
 * Login window that takes its look from BrandingHelper, lets the user pick a language through
 * LoginViewModel and starts a manual sync. When any sync ends with the user logged in, it loads
 * the main window and hands over to it. Closing is turned into hiding unless CloseWindowForcely
 * was called, so Close calls inside this class only hide the instance and it can be shown again.
 */
using Solsalor.Branding;
using Solsalor.Helper;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Solsalor
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : Window
    {
        const string _caption = "EasySync";

        /// <summary>
        /// Set only by CloseWindowForcely; while false, Window_Closing cancels every close and
        /// hides the window instead.
        /// </summary>
        private bool _forceClose = false;

        public LoginWindow()
        {
            InitializeComponent();

            // Hier den Branding umsetzen, wenn das Aendern in AssemblyInfo nicht gelingt.
            if (BrandingHelper.isMelvalin)
            {
                Icon = BitmapFrame.Create(new Uri("pack://application:,,,/New_melvalin.ico"));
            }

            LoginWindowHeaderImage.Source = BrandingHelper.LoginImage;
            LoginWindowHeaderImage.Height = BrandingHelper.LoginImageHeight;
            LoginWindowHeaderImage.Width = BrandingHelper.LoginImageWidth;
            LoginWindowHeaderImage.Margin = BrandingHelper.LoginImageMargin;
            GridTop.Background = BrandingHelper.GridTopBackgroundColor;
            GridBottom.Background = BrandingHelper.GridBottomBackgroundColor;
            btnSync.Foreground = btnSyncMelvalin.Foreground = BrandingHelper.BtnSyncForegroundColor;
            btnSync.Background = btnSyncMelvalin.Background = BrandingHelper.BtnSyncBackgroundColor;
            languageBox.BorderBrush = new SolidColorBrush(BrandingHelper.ComboBoxNormalBorderBrush);
            languageBox.Background = new SolidColorBrush(BrandingHelper.ComboBoxNormalBackgroundBrush);

            /*
                Branding controls
                check which button should be displayed
            */
            if (BrandingHelper.isMelvalin)
            {
                // Hidden rather than Collapsed, so the unused button still takes its layout space.
                btnSync.Visibility = Visibility.Hidden;
                btnSyncMelvalin.Visibility = Visibility.Visible;
            }
            else
            {
                btnSyncMelvalin.Visibility = Visibility.Hidden;
                btnSync.Visibility = Visibility.Visible;
            }

            Loaded += Window_Loaded;
            Closing += Window_Closing;
            // SolsalorBL.Instance keeps this handler, and with it this window, for as long as the
            // singleton lives. The event may be raised off the UI thread, so the UI work is
            // marshalled through the Dispatcher.
            Common.SolsalorBL.Instance.SyncEnds += new EventHandler((object d, EventArgs e) =>
            {
                // Checked before moving to the UI thread, so a sync that ends without a login
                // leaves the login window as it is.
                if (Common.LoginSessionManager.IsLoggedIn())
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        Global.MainWindow.LoadDetails();
                        // LoadDetails runs even when this window is already hidden, but only a
                        // visible login window shows the main window and hides itself.
                        if (this.IsVisible == true)
                        {
                            Global.MainWindow.Show();
                            this.Close();
                        }
                    });
                }
            });
        }

        /// <summary>
        /// The only way to really close the window: the flag lets Window_Closing pass the close
        /// through.
        /// </summary>
        public void CloseWindowForcely()
        {
            _forceClose = true;
            Close();
        }

        /// <summary>
        /// A new LoginViewModel on each load reads the preferred language again and applies it
        /// through its SelectedLanguage setter.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // set bindings via new viewmodel
            this.DataContext = new ViewModels.LoginViewModel();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_forceClose)
            {
                // Cancelling keeps the window object usable, since a closed WPF window cannot be
                // shown again.
                e.Cancel = true;
                Hide();
            }
        }

        private async void btnSync_Click(object sender, RoutedEventArgs e)
        {
            uxSpinnerGrid.Visibility = Visibility.Visible;
            // The result pairs a status code with a detail text, which is shown only for
            // connection failures.
            var result = await Common.SolsalorBL.Instance.Sync(true, true);
            if (result.Item1 == Common.SolsalorStatusCodes.SUCCESS)
            {
                Dispatcher.Invoke(() =>
                {
                    Global.MainWindow.LoadDetails();
                    Global.MainWindow.Show();
                    this.Close();
                });
            }
            else if (result.Item1 == Common.SolsalorStatusCodes.FAILURE_NO_EMAILACCOUNT)
            {
                bool bDataError = false;
                // Joins the addresses Outlook reports with commas, so the message lists the
                // accounts that were checked.
                var sEmailadresses = string.Join(",", Common.OfficeOutlookApi.GetEmailadresses(ref bDataError));
                MessageBox.Show(string.Format(Properties.Resources.Login_MessageBox_NoEmail, sEmailadresses), Properties.Resources.Login_MessageBox_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (result.Item1 == Common.SolsalorStatusCodes.FAILURE_NO_EMAILACCOUNT_FOR_SOLSALOR)
            {
                MessageBox.Show(Properties.Resources.Login_MessageBox_NoEmailsFound, Properties.Resources.Login_MessageBox_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (result.Item1 == Common.SolsalorStatusCodes.FAILURE_CONNECTION || result.Item1 == Common.SolsalorStatusCodes.FAILURE_CONNECTION_404)
            {
                // Both plain and 404 connection failures append the detail text after a blank
                // line.
                MessageBox.Show(Properties.Resources.Login_MessageBox_NoConnection + "\n\n" + result.Item2, Properties.Resources.Login_MessageBox_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show(Properties.Resources.Login_MessageBox_Failure, Properties.Resources.Login_MessageBox_Title, MessageBoxButton.OK, MessageBoxImage.Warning);                
            }
            
            // Reached after every branch, including success, once any modal message box has been
            // dismissed.
            uxSpinnerGrid.Visibility = Visibility.Hidden;
        }

        private void Logo_OpenSettings(object sender, MouseButtonEventArgs e)
        {
            // The logo's mouse handler only forwards to ToolsHelper.DebugFolder.
            ToolsHelper.DebugFolder();
        }
    }
}
