/*
 * Marks public CLR properties that should become WPF dependency properties, and registers them
 * when RegisterDependencyProperties is called for a type. A shared singleton collection records
 * the registrations, and a type is only scanned when that collection says it is not yet
 * registered. That matters because DependencyProperty.Register throws when the same name is
 * registered twice for one owner type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Wellazo.Wpf.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DependencyPropertyAttribute : Attribute
    {
        internal static DependencyPropertyCollection DepentencyPropertyCollection { get; } = DesignPatterns.Singleton<DependencyPropertyCollection>.Instance();

        public static void RegisterDependencyProperties<T>() where T : DependencyObject
        {
            RegisterDependencyProperties(typeof(T));
        }

        internal static void RegisterDependencyProperties(Type type)
        {
            if (!DepentencyPropertyCollection.Registered(type))
            {
                // DeclaredOnly limits the scan to properties declared on this exact type, so
                // inherited marked properties are not registered again under a subclass.
                var props = type.GetProperties(BindingFlags.Public |BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(o => o.GetCustomAttributes(typeof(DependencyPropertyAttribute), false).FirstOrDefault() is DependencyPropertyAttribute);
                // Each property is registered under its own name, type and declaring type without
                // metadata.
                foreach (var prop in props)
                    DepentencyPropertyCollection.AddDependencyProperties(prop.DeclaringType, prop.Name, DependencyProperty.Register(prop.Name, prop.PropertyType, prop.DeclaringType));
            }
        }
    }
}
