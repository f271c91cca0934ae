using System;
using System.Runtime.CompilerServices;
using System.Windows;
using Wellazo.Wpf.Attributes;

namespace Wellazo.Wpf
{
    /// <summary>
    /// 读写由 [DependencyProperty] 注册的依赖属性；属性名缺省为调用者的成员名。
    /// </summary>
    public static class DependencyObjectHelper
    {
        /// <summary>
        /// The name defaults to the calling member, so a property getter can call GetValue(this).
        /// The owner defaults to the object's runtime type.
        /// </summary>
        public static object GetValue(DependencyObject obj, [CallerMemberName] string name = null, Type ownerType = null)
        {
            return obj.GetValue(DependencyPropertyAttribute.DepentencyPropertyCollection.Find(ownerType ?? obj.GetType(), name));
        }

        public static void SetValue(DependencyObject obj, string name, object value, Type ownerType = null)
        {
            obj.SetValue(DependencyPropertyAttribute.DepentencyPropertyCollection.Find(ownerType ?? obj.GetType(), name), value);
        }

        /// <summary>
        /// Lets a property setter call SetValue(this, value), taking the name from the calling
        /// member.
        /// </summary>
        public static void SetValue(DependencyObject obj, object value, [CallerMemberName] string name = null)
        {
            SetValue(obj, name, value, null);
        }
    }
}
