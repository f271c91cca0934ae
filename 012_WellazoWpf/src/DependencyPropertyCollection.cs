using System;
using System.Collections.Generic;
using System.Windows;

namespace Wellazo.Wpf
{
    /// <summary>
    /// 已注册的依赖属性，按所有者类型和属性名保存。
    /// </summary>
    public class DependencyPropertyCollection
    {
        /// <summary>
        /// Maps each owner type to its property names, and each name to its registered property.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<string, DependencyProperty>> properties = new Dictionary<Type, Dictionary<string, DependencyProperty>>();

        public bool Registered(Type type)
        {
            return properties.ContainsKey(type);
        }

        public void AddDependencyProperties(Type owner, string name, DependencyProperty dp)
        {
            if (!properties.TryGetValue(owner, out var names))
                properties.Add(owner, names = new Dictionary<string, DependencyProperty>());
            // Registering the same name again for an owner replaces the earlier property.
            names[name] = dp;
        }

        /// <summary>
        /// Looks the name up on the owner type and then on its base types.
        /// </summary>
        internal DependencyProperty Find(Type owner, string name)
        {
            // Walks up BaseType so that a property registered on a base class is found from a
            // derived type. The nearest owner wins.
            for (var type = owner; type != null; type = type.BaseType)
            {
                if (properties.TryGetValue(type, out var names) && names.TryGetValue(name, out var dp))
                    return dp;
            }
            // Reached only when no type in the chain registered the name.
            throw new ArgumentException($"{owner.FullName}.{name} is not a registered dependency property.", nameof(name));
        }
    }
}
