/*
 * A binding converter that maps true to Collapsed and false to Visible; any non-bool value gives
 * Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace JAWS.AboutUI;

#region InverseBooleanToVisibilityConverter

internal class InverseBooleanToVisibilityConverter : IValueConverter
{
    #region IValueConverter implementation

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool boolValue)
        {
            return boolValue ? Visibility.Collapsed : Visibility.Visible;
        }
        return Visibility.Collapsed;
    }

    /// <summary>
    /// Hidden and Collapsed both convert back to true, only Visible gives false, and a
    /// non-Visibility value also gives false.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Visibility visibility)
        {
            return visibility != Visibility.Visible;
        }
        return false;
    }

    #endregion
}

#endregion
