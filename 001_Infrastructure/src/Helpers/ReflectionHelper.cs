using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace Infrastructure.Helpers
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// True when value can stand as a constant of the member's type (see ResolveValueAsExpression);
        /// otherwise false, with the reason in silentException.
        /// </summary>
        public static bool ValidateIfValueIsTypeSafe(MemberExpression member, object value, ref Exception silentException)
        {
            try
            {
                ResolveValueAsExpression(member, value);
                return true;
            }
            catch (Exception ex)
            {
                silentException = new InvalidCastException("Value [" + value + "] does not fit " + member.Member.Name + " of type " + member.Type.Name + ".", ex);
                return false;
            }
        }

        /// <summary>
        /// The value as a constant of exactly the member's type, so it can be compared with the
        /// member: "12" becomes 12 for an int? member, an enum member's name or number its value.
        /// A value that cannot be converted throws.
        /// </summary>
        public static ConstantExpression ResolveValueAsExpression(MemberExpression member, object value)
        {
            Type type = Nullable.GetUnderlyingType(member.Type) ?? member.Type;
            object typed = value;
            if (value != null && !type.IsInstanceOfType(value))
            {
                if (type.IsEnum)
                    typed = value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
                else if (type == typeof(Guid))
                    typed = Guid.Parse(value.ToString());
                else
                    typed = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            return Expression.Constant(typed, member.Type);
        }
    }

    public static class ReflectionHelper<T>
    {
        /// <summary>
        /// The name of the property the lambda points at: p => p.JobID gives "JobID". A conversion
        /// around the member (p => (object)p.JobID) is looked through.
        /// </summary>
        public static string GetPropertyName<TValue>(Expression<Func<T, TValue>> propertyPointer)
        {
            Expression body = propertyPointer.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            if (!(body is MemberExpression member))
                throw new ArgumentException("Expression [" + propertyPointer + "] does not point at a property.", nameof(propertyPointer));
            return member.Member.Name;
        }

        /// <summary>
        /// Values are equal when Equals says so, or when both give the same JSON text.
        /// </summary>
        public static bool IsEqual(PropertyInfo property, T origin, T modified)
        {
            object originValue = property.GetValue(origin, null);
            object modifiedValue = property.GetValue(modified, null);
            return Equals(originValue, modifiedValue) || JsonHelper.SerializeObjectToJson(originValue) == JsonHelper.SerializeObjectToJson(modifiedValue);
        }

        /// <summary>
        /// Copies the property's value from modified onto origin.
        /// </summary>
        public static void SetValue(PropertyInfo property, T origin, T modified)
        {
            property.SetValue(origin, property.GetValue(modified, null), null);
        }

        public static void SetValue<TValue>(T target, TValue value, Expression<Func<T, TValue>> propertyPointer)
        {
            typeof(T).GetProperty(GetPropertyName(propertyPointer)).SetValue(target, value, null);
        }
    }
}
