using System;
using System.Collections.Generic;
using System.Reflection;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Reflection results cached per type, in declaration order.
    /// </summary>
    public static class ReflectionCache
    {
        private static readonly Dictionary<Type, PropertyInfo[]> _publicProperties = new Dictionary<Type, PropertyInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> _enumFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> _privateFields = new Dictionary<Type, FieldInfo[]>();

        public static PropertyInfo[] GetPublicInstanceProperties(Type type)
        {
            return Cached(_publicProperties, type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance));
        }

        public static FieldInfo[] GetPrivateInstanceFields(Type type)
        {
            return Cached(_privateFields, type, t => t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Binds a controller to the designer-built control it drives: every private instance
        /// field of target takes the value of the same-named field of source (or of a base class
        /// of source) when that value fits the field's type. Other fields stay untouched.
        /// </summary>
        public static void SetFields(object target, object source)
        {
            foreach (FieldInfo field in GetPrivateInstanceFields(target.GetType()))
            {
                for (Type t = source.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo from = t.GetField(field.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (from != null)
                    {
                        object value = from.GetValue(source);
                        if (field.FieldType.IsInstanceOfType(value))
                            field.SetValue(target, value);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The enum's members, one per distinct value (the first declared), so aliases are not listed twice.
        /// </summary>
        public static FieldInfo[] GetEnumFields(Type enumType)
        {
            return Cached(_enumFields, enumType, t =>
            {
                List<FieldInfo> fields = new List<FieldInfo>();
                List<object> values = new List<object>();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    object value = f.GetValue(null);
                    if (!values.Contains(value))
                    {
                        values.Add(value);
                        fields.Add(f);
                    }
                }
                return fields.ToArray();
            });
        }

        private static T[] Cached<T>(Dictionary<Type, T[]> cache, Type type, System.Func<Type, T[]> read)
        {
            lock (cache)
            {
                T[] result;
                if (!cache.TryGetValue(type, out result))
                {
                    result = read(type);
                    cache[type] = result;
                }
                return result;
            }
        }
    }
}
