using System.Windows.Controls;

namespace Solsalor
{
    /// <summary>
    /// Interaction logic for ucSpinnerSwirl.xaml
    /// </summary>
    public partial class ucSpinnerSwirl : UserControl
    {
        /// <summary>
        /// This control only supplies the content of the login window's busy overlay.
        /// </summary>
        public ucSpinnerSwirl()
        {
            InitializeComponent();
        }
    }
}
