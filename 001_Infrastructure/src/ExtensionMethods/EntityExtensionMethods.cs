using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Infrastructure.ExtensionMethods
{
    public static class EntityExtensionMethods
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The member of T that value names, ignoring case (a number gives the member of that value);
        /// null or an unknown name throws.
        /// </summary>
        public static T ToEnum<T>(this string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// True when value is a name of other's member, ignoring case; any of its names counts, so
        /// "desc" equals enSortDirection.Descending. Null gives false.
        /// </summary>
        public static bool IsEqualTo(this string value, Enum other)
        {
            Type type = other.GetType();
            return Enum.GetNames(type).Any(name => string.Equals(name, value, StringComparison.OrdinalIgnoreCase) && other.Equals(Enum.Parse(type, name)));
        }

        /// <summary>
        /// A deep copy of a [Serializable] object, made by binary serialization; null gives the
        /// default of T.
        /// </summary>
        public static T Clone<T>(this object source)
        {
            if (source == null)
                return default(T);
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
