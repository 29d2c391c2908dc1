/*
 * Name and value pair; Value is an object, so it can hold any type or null.
 */
namespace Dallerel.Model.Data._Base
{
    public class ObjectParam
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public ObjectParam(string name, object value)
        {
            Name = name;
            Value = value;
        }

    }
}
