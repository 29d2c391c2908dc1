using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Infrastructure.Helpers
{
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
