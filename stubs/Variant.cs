// Stand-in for Sql2Cs.Variant<T>, the runtime type of the generator that wrote the static-data
// record classes: a value that may be null.
namespace Sql2Cs
{
    public class Variant<T>
    {
        public Variant()
        {
            IsNull = true;
        }

        public Variant(T value) : this(value, false) { }

        public Variant(T value, bool isNull)
        {
            Value = value;
            IsNull = isNull;
        }

        public T Value { get; set; }
        public bool IsNull { get; private set; }
    }
}
