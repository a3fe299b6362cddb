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

        public static PropertyInfo[] GetPublicInstanceProperties(Type type)
        {
            return Cached(_publicProperties, type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance));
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
