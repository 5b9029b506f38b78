/*
 * WPF binding converter that turns an ImageStatusEnum value into a bitmap from the
 * Images/Multisignaturen resource folder.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Solsalor
{
    public class StatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value, or a value of another type, becomes null here and matches no check, so
            // it gets Info.png just like Empty.
            var status = value as Converter.ImageStatusEnum?;
            var filename = "Info.png";

            if (status == Converter.ImageStatusEnum.Warning) filename = "Warning.png";
            if (status == Converter.ImageStatusEnum.Checkmark) filename = "Checkmark.png";
            if (status == Converter.ImageStatusEnum.Empty) filename = "Info.png";

            var uriSource = new Uri(@"pack://application:,,,/Images/Multisignaturen/" + filename, UriKind.RelativeOrAbsolute);

            return new BitmapImage(uriSource);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning UnsetValue means a two-way binding writes nothing back.
            return System.Windows.DependencyProperty.UnsetValue;
        }

    }
}
