/*
 * Adds strongly typed Convert and ConvertBack, with parameter type P, to WPF's untyped
 * IValueConverter contract.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Wellazo.Wpf.Data
{
    public interface IValueConverter<S, T, P> : IValueConverter
    {
        T Convert(S v, P paramter, CultureInfo c);
        S ConvertBack(T v, P paramter, CultureInfo c);
    }
}
