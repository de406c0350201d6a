/*
 * One-way WPF converter that picks one of two settable data templates from a bool binding value.
 * True yields Alternate, while false or any non-bool value yields Default.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Obrotro.XaAdminMobile.Util
{
    [ValueConversion(typeof(bool), typeof(DataTemplate))]
    class DataTemplateToggleConverter : IValueConverter
    {
        public DataTemplate Default { get; set; }
        public DataTemplate Alternate { get; set; }

        public object Convert(object useAlternate, Type targetType, object parameter, CultureInfo culture)
        {
            // If we're not looking at a bool, y'all might be doin' it wrong
            if (useAlternate is bool)
                return (bool)useAlternate ? Alternate : Default;
            else
                return Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target binding is supported, so converting a template back to a bool
            // throws.
            throw new NotSupportedException();
        }
    }
}
