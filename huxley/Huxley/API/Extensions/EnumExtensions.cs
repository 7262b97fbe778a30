/*
 * Turns an enum value into display text, using its Description attribute when the field has one.
 */
using System;
using System.ComponentModel;

namespace VALNEVIK.Huxley.API.Extensions
{
    public static class EnumExtensions
    {
        public static string GetEnumDescription(this Enum value)
        {
            var name = value.ToString();
            // Looks up the field by the ToString name, so an unnamed cast value or a combined
            // flags value finds no field.
            var field = value.GetType().GetField(name);
            var attribute = field == null
                ? null
                : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            // Falls back to the ToString name when there is no field or no Description attribute.
            return attribute == null ? name : attribute.Description;
        }
    }
}
