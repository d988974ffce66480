// Stand-in for the maker's math-expression library: a named, typed value that an expression reads.
using System;

namespace LANNOLOR.Math.Expression
{
    /// <summary>
    /// A variable of a <see cref="MathExpression"/>, bound by name to the identifiers of the
    /// expression text.
    /// </summary>
    public interface IVariable
    {
        /// <summary>Name as written in the expression (without brackets).</summary>
        string Name { get; }

        /// <summary>Current value, read on each evaluation.</summary>
        object Value { get; set; }

        /// <summary>The type the variable holds.</summary>
        Type ResultType { get; }
    }
}
