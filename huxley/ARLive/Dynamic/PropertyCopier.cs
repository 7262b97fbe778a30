/*
 * Copies, reads and writes properties by name through reflection, converting values between
 * compatible types. Copy follows a plan cached per pair of runtime source and target types. The
 * plan pairs a readable source property with a writable target property of the same name, taking
 * the most derived declaration where a name is declared more than once. Each pair is copied unless
 * its name is excluded and only if TryConvert accepts the value; otherwise the target keeps its
 * current value. GetValue and SetValue look up one property by name on each call, and SetValue
 * throws when conversion fails.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace VALNEVIK.ARLive.Dynamic
{
    internal static class PropertyCopier
    {
        /// <summary>
        /// Each plan entry is a two-element array of source property and target property.
        /// </summary>
        private static readonly ConcurrentDictionary<Tuple<Type, Type>, PropertyInfo[][]> Plans =
            new ConcurrentDictionary<Tuple<Type, Type>, PropertyInfo[][]>();

        private static readonly HashSet<Type> NumericTypes = new HashSet<Type>
        {
            typeof(byte), typeof(sbyte), typeof(short), typeof(ushort), typeof(int), typeof(uint),
            typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal)
        };

        public static void Copy(object source, object target, ICollection<string> excluded)
        {
            // The plan is keyed on runtime types, not declared types. GetOrAdd may run CreatePlan
            // twice under contention, but both runs yield the same plan.
            var plan = Plans.GetOrAdd(Tuple.Create(source.GetType(), target.GetType()), key => CreatePlan(key.Item1, key.Item2));
            foreach (var pair in plan)
            {
                var sourceProperty = pair[0];
                var targetProperty = pair[1];
                if (excluded.Contains(targetProperty.Name))
                {
                    continue;
                }

                object value;
                // A value that cannot be converted is skipped silently; for example, a string
                // source is never copied to an int target.
                if (TryConvert(sourceProperty.GetValue(source), sourceProperty.PropertyType, targetProperty.PropertyType, out value))
                {
                    targetProperty.SetValue(target, value);
                }
            }
        }

        public static object GetValue(object target, string name)
        {
            return GetProperty(target, name, false).GetValue(target);
        }

        public static void SetValue(object target, string name, object value)
        {
            var property = GetProperty(target, name, true);
            object converted;
            if (!TryConvert(value, value == null ? typeof(object) : value.GetType(), property.PropertyType, out converted))
            {
                throw new InvalidCastException(string.Format(
                    "A value of type {0} cannot be assigned to {1}.{2}.", value == null ? "null" : value.GetType().Name, target.GetType().Name, name));
            }

            property.SetValue(target, converted);
        }

        /// <summary>
        /// The static types are tried first: when they are assignable, the value passes unchanged,
        /// including null. Next, matching underlying types or two numeric types convert through
        /// ConvertScalar; for example, int? 5 becomes int 5 and double 2.7 becomes int 3. Last, a
        /// runtime instance check lets, for example, an object-typed value holding a string reach a
        /// string target.
        /// </summary>
        public static bool TryConvert(object value, Type sourceType, Type targetType, out object result)
        {
            result = null;
            if (targetType.IsAssignableFrom(sourceType))
            {
                result = value;
                return true;
            }

            var source = Nullable.GetUnderlyingType(sourceType) ?? sourceType;
            var target = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (source == target || (IsNumeric(source) && IsNumeric(target)))
            {
                if (value == null)
                {
                    // A null converts only to a reference type or a Nullable target, as null. For
                    // a plain int target it returns false, so the copy is skipped.
                    return !targetType.IsValueType || target != targetType;
                }

                result = ConvertScalar(value, target);
                return true;
            }

            if (value != null && targetType.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// For an enum target, the value is first converted to the enum's underlying type and then
        /// wrapped with Enum.ToObject, which accepts numbers with no named member. A value out of
        /// range, such as 300 for a byte, makes Convert.ChangeType throw OverflowException.
        /// </summary>
        private static object ConvertScalar(object value, Type target)
        {
            if (value.GetType() == target)
            {
                return value;
            }

            if (target.IsEnum)
            {
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
            }

            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Enums count as numeric, so enum and number values convert in both directions. Bool and
        /// char do not.
        /// </summary>
        private static bool IsNumeric(Type type)
        {
            return type.IsEnum || NumericTypes.Contains(type);
        }

        /// <summary>
        /// Target properties need a public setter and source properties need a public getter.
        /// Grouping by name lets a property hidden with new in a derived class appear only once.
        /// </summary>
        private static PropertyInfo[][] CreatePlan(Type sourceType, Type targetType)
        {
            var sourceProperties = Readable(sourceType);
            return targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && p.GetSetMethod() != null && sourceProperties.ContainsKey(p.Name))
                .GroupBy(p => p.Name, StringComparer.Ordinal)
                .Select(g => new[] { sourceProperties[g.Key], MostDerived(g) })
                .ToArray();
        }

        private static Dictionary<string, PropertyInfo> Readable(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
                .GroupBy(p => p.Name, StringComparer.Ordinal)
                .ToDictionary(g => g.Key, MostDerived, StringComparer.Ordinal);
        }

        /// <summary>
        /// The declaring type deepest in the inheritance chain wins. A property declared on Derived
        /// has depth 3 (Derived, Base, object) and beats one on Base, which has depth 2.
        /// </summary>
        private static PropertyInfo MostDerived(IEnumerable<PropertyInfo> properties)
        {
            return properties.OrderByDescending(p => Depth(p.DeclaringType)).First();
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (var current = type; current != null; current = current.BaseType)
            {
                depth++;
            }

            return depth;
        }

        /// <summary>
        /// The same depth rule as MostDerived applies. Writing needs a public setter and reading a
        /// public getter, and a missing property throws MissingMemberException.
        /// </summary>
        private static PropertyInfo GetProperty(object target, string name, bool writable)
        {
            var property = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.Name == name && p.GetIndexParameters().Length == 0
                    && (writable ? p.GetSetMethod() != null : p.GetGetMethod() != null))
                .OrderByDescending(p => Depth(p.DeclaringType))
                .FirstOrDefault();
            if (property == null)
            {
                throw new MissingMemberException(target.GetType().Name, name);
            }

            return property;
        }
    }
}
