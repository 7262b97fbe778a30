// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): maps entity classes to tables by reflection and converts values.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    internal sealed class EntityMap
    {
        private static readonly ConcurrentDictionary<Type, EntityMap> Maps = new ConcurrentDictionary<Type, EntityMap>();

        private EntityMap(Type type)
        {
            Type = type;
            // The stub sets the table name to the class name without a trailing Entity, lowercased
            // and double-quoted. The key is the first column marked [Key]. LLBLGen instead reads
            // table, column and key names from its generated persistence info.
            var name = type.Name.EndsWith("Entity", StringComparison.Ordinal) ? type.Name.Substring(0, type.Name.Length - 6) : type.Name;
            Table = Quote(name);
            Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && IsScalar(p.PropertyType))
                .ToArray();
            Key = Columns.FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
        }

        internal Type Type { get; }

        internal string Table { get; }

        internal PropertyInfo[] Columns { get; }

        internal PropertyInfo Key { get; }

        internal static EntityMap Get(Type type)
        {
            return Maps.GetOrAdd(type, t => new EntityMap(t));
        }

        internal static string Quote(string name)
        {
            return "\"" + name.ToLowerInvariant() + "\"";
        }

        internal static object Convert(object value, Type type)
        {
            if (value is DBNull)
            {
                return null;
            }

            if (value == null || type == null)
            {
                return value;
            }

            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(value))
            {
                return value;
            }

            if (type.IsEnum)
            {
                return Enum.ToObject(type, value);
            }

            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal static object KeyValue(object value)
        {
            if (value is Enum)
            {
                value = System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }

            if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint || value is long)
            {
                return System.Convert.ToInt64(value);
            }

            return value;
        }

        internal PropertyInfo Column(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal Type ColumnValueType(string name)
        {
            var column = Column(name);
            if (column == null)
            {
                return null;
            }

            var type = Nullable.GetUnderlyingType(column.PropertyType) ?? column.PropertyType;
            return type.IsEnum ? Enum.GetUnderlyingType(type) : type;
        }

        internal string SelectList()
        {
            return string.Join(", ", Columns.Select(c => Table + "." + Quote(c.Name)));
        }

        internal List<object> Read(List<object[]> rows)
        {
            var entities = new List<object>();
            var keys = new HashSet<object>();
            foreach (var row in rows)
            {
                var entity = Activator.CreateInstance(Type);
                for (var i = 0; i < Columns.Length; i++)
                {
                    if (row[i] != null)
                    {
                        Columns[i].SetValue(entity, Convert(row[i], Columns[i].PropertyType));
                    }
                }

                if (Key == null || keys.Add(KeyValue(Key.GetValue(entity))))
                {
                    entities.Add(entity);
                }
            }

            return entities;
        }

        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }
    }
}
