using System;
using System.Threading;
using System.Windows;
using Solsalor.Common;
using Solsalor.ViewModels;

namespace Solsalor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainWindowViewModel _viewModel = new MainWindowViewModel();

        /// <summary>
        /// Runs the next background sync; needs no dispatcher, since StartTimer is called from
        /// SyncEnds off the UI thread.
        /// </summary>
        private Timer _syncTimer;

        public MainWindow()
        {
            InitializeComponent();
            DataContext = _viewModel;
            // Closing only hides the window, as in LoginWindow.
            Closing += (object sender, System.ComponentModel.CancelEventArgs e) =>
            {
                e.Cancel = true;
                Hide();
            };
        }

        /// <summary>
        /// Shows the saved login and rebinds the window to it.
        /// </summary>
        public void LoadDetails()
        {
            _viewModel.Data = LoginSessionManager.GetLogin();
            DataContext = null;
            DataContext = _viewModel;
        }

        /// <summary>
        /// Runs one background sync after the given minutes, replacing any earlier timer.
        /// </summary>
        public void StartTimer(int minutes)
        {
            _syncTimer?.Dispose();
            _syncTimer = new Timer(state => SolsalorBL.Instance.Sync(), null, TimeSpan.FromMinutes(minutes), Timeout.InfiniteTimeSpan);
        }

        private async void btnSync_Click(object sender, RoutedEventArgs e)
        {
            using (new WaitCursor())
            {
                await SolsalorBL.Instance.Sync(true);
            }
        }
    }
}
