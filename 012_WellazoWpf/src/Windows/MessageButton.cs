/*
 * Defines four button values, numbered zero to three in declaration order.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Wpf.Windows
{
    public enum MessageButton
    {
        Yes, No, YesAll, NoAll
    }
}
