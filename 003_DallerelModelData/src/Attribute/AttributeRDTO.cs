/*
 * Defines name/value attribute pairs, in an untyped form and a typed form.
 */
using System;

namespace Dallerel.Model.Data.Attribute
{
    public class AttributeRDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public Type ValueType {get;set;}
    }

    public class AttributeRDTO<T>:AttributeRDTO
    {
        /// <summary>
        /// This hides the base string Value, and the two are stored separately, so a base-typed
        /// reference reads the string rather than this value.
        /// </summary>
        public new T Value { get; set; }
    }
}
