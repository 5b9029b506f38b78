/*
 * Holds fixed branding values for a WPF interface: colors and brushes parsed from hex strings with
 * BrushConverter, images loaded from relative URIs, and image sizes and margins. Every value
 * except LoginImageMargin is a static readonly field, set once when the class is first
 * initialized. The two boolean flags have fixed values of true and false.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Solsalor.Branding
{
    public class BrandingHelper
    {
        public static readonly bool isSolsalor = true;
        public static readonly bool isMelvalin = false;

        /// <summary>
        /// ConvertFrom returns an object, which is cast to SolidColorBrush before its Color is
        /// taken. A six-digit hex string such as "#1B242B" gives full opacity.
        /// </summary>
        public static readonly Color ComboBoxNormalBorderBrush = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#1B242B"))).Color;
        public static readonly Color ComboBoxNormalBackgroundBrush = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#282850"))).Color;
        public static readonly Color ComboBoxDisabledForegroundBrush = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#282850"))).Color;
        public static readonly Color ComboBoxDisabledBackgroundBrush = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#282850"))).Color;
        public static readonly Color ComboBoxDisabledBorderBrush = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#1B242B"))).Color;
        /// <summary>
        /// The same relative image path is used again for HeaderImage, but each field creates its
        /// own BitmapImage.
        /// </summary>
        public static readonly ImageSource LoginImage = new BitmapImage(new System.Uri("Images/solsalor_new.png", System.UriKind.Relative));
        public static readonly double LoginImageHeight = 70;
        public static readonly double LoginImageWidth = 250;
        /// <summary>
        /// Unlike HeaderImageMargin, this is a property that builds a new Thickness on each read.
        /// The values are in left, top, right, bottom order, so the image gets a left margin of 75
        /// and top and bottom margins of 10.
        /// </summary>
        public static Thickness LoginImageMargin
        {
            get
            {
                return new Thickness(75, 10, 0, 10);
            }
        }

        /// <summary>
        /// Each brush is a single shared instance. Changing its Color through one user changes it
        /// for every place that reads the field.
        /// </summary>
        public static readonly SolidColorBrush GridTopBackgroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#282850"));
        public static readonly SolidColorBrush GridBottomBackgroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FFFFFF"));
        public static readonly SolidColorBrush BtnSyncForegroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000"));
        public static readonly SolidColorBrush BtnSyncBackgroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#f8745c"));

        public static readonly ImageSource HeaderImage = new BitmapImage(new System.Uri("Images/solsalor_new.png", System.UriKind.Relative));
        /// <summary>
        /// This gives 20 units of space on the left and right and none above or below.
        /// </summary>
        public static readonly Thickness HeaderImageMargin = new Thickness(20, 0, 20, 0);
        public static readonly double HeaderImageHeight = 170;
        public static readonly double HeaderImageWidth = 250;
        public static readonly ImageSource SpinnerImage = new BitmapImage(new System.Uri("Images/spinner-big.png", System.UriKind.Relative));

        public static readonly SolidColorBrush SidebarBackgroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#282850"));
        public static readonly SolidColorBrush HeaderLineStrokeColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#2B343B"));
        public static readonly SolidColorBrush SyncTimeForegroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#9bdb42"));
        public static readonly SolidColorBrush SidebarItemBackgroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#282850"));
        public static readonly SolidColorBrush SelectedSidebarItemBackgroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#ff7059"));
        public static readonly SolidColorBrush EditBtnSyncBackgroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#99da10"));
        public static readonly SolidColorBrush EMailForegroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#ff7059"));
        public static readonly SolidColorBrush TextForegroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000"));
        public static readonly SolidColorBrush TitleForegroundColor = (SolidColorBrush)(new BrushConverter().ConvertFrom("#ff8d59"));

    }
}
