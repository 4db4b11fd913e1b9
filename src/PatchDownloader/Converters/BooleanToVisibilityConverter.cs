/*
 * WPF binding converter that maps a bool or nullable bool to Visible or Collapsed and back; a
 * string parameter that parses as true inverts the result both ways.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace PatchDownloader.Converters
{
    public sealed class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool bValue = false;

            if (value is bool) bValue = (bool)value;

            else if (value is bool?) bValue = ((bool?)value).GetValueOrDefault();

            // A parameter that is not "true" or "false" makes bool.Parse throw; for example, value
            // false with "True" gives Visible.
            if (parameter != null && bool.Parse((string)parameter)) bValue = !bValue;

            return bValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden, Collapsed and non-Visibility values all map back to false.
            bool bReturn = value is Visibility && (Visibility)value == Visibility.Visible;

            if (parameter != null && bool.Parse(parameter.ToString())) bReturn = !bReturn;

            return bReturn;
        }
    }
}
