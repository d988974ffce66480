// Stand-in for the maker's math-expression library: a variable holding values of one type.
using System;
using System.Globalization;

namespace LANNOLOR.Math.Expression
{
    /// <summary>
    /// A variable of type <typeparamref name="T"/>. An assigned value of another type is converted
    /// to <typeparamref name="T"/> (invariant culture); null is kept as null.
    /// </summary>
    public class Variable<T> : IVariable
    {
        private object _value;

        public Variable(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public object Value
        {
            get { return _value; }
            set
            {
                if (value == null || value is T)
                    _value = value;
                else
                    _value = Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        public Type ResultType
        {
            get { return typeof(T); }
        }
    }
}
