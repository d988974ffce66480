// Stand-in for the maker's math-expression library: parses an expression over named variables,
// checks it against the variables added, and evaluates it with their current values.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LANNOLOR.Math.Expression
{
    /// <summary>
    /// An expression such as <c>Diameter * 2 + [Invert Level]</c> or <c>Length &gt; 10 AND Type = 'Pipe'</c>.
    /// Use: <see cref="Parse"/>, read <see cref="ExpressionVariables"/>, <see cref="AddVariable"/>
    /// for each, <see cref="Compile"/>, then set the variables' values and <see cref="Evaluate"/>.
    /// Parse and Compile return null when they succeed and the list of errors otherwise.
    /// </summary>
    /// <remarks>
    /// Syntax: numbers, 'text' or "text" literals, true/false, variable names (letters, digits,
    /// underscore) or any name in [brackets]; + - * / % ^ (power); = == != &lt;&gt; &lt; &lt;= &gt; &gt;=;
    /// AND OR NOT (or &amp;&amp; || !); parentheses; functions abs, sqrt, exp, log, log10, sin, cos,
    /// tan, floor, ceiling, round, min, max, pow and iif(condition, then, else). + joins text when
    /// either side is text.
    /// </remarks>
    public class MathExpression
    {
        private readonly string _expression;
        private readonly Dictionary<string, IVariable> _variables = new Dictionary<string, IVariable>(StringComparer.Ordinal);
        private ExpressionNode _root;
        private List<string> _expressionVariables;
        private IList<ExpressionError> _parseErrors;
        private bool _parsed;
        private bool _compiled;

        public MathExpression(string expression)
        {
            _expression = expression;
        }

        /// <summary>The expression text.</summary>
        public string Expression
        {
            get { return _expression; }
        }

        /// <summary>The variables added, by name.</summary>
        public IDictionary<string, IVariable> Variables
        {
            get { return _variables; }
        }

        /// <summary>
        /// The distinct variable names the expression uses, in order of first appearance; empty
        /// when the expression does not parse.
        /// </summary>
        public IList<string> ExpressionVariables
        {
            get
            {
                EnsureParsed();
                return _expressionVariables.AsReadOnly();
            }
        }

        /// <summary>
        /// Parses the expression. Returns null when it parses, otherwise the errors.
        /// </summary>
        public IList<ExpressionError> Parse()
        {
            _parsed = false;
            EnsureParsed();
            return _parseErrors;
        }

        /// <summary>
        /// Checks the parsed expression against the added variables and the known functions.
        /// Returns null when it can be evaluated, otherwise the errors (parse errors first).
        /// </summary>
        public IList<ExpressionError> Compile()
        {
            EnsureParsed();
            _compiled = false;
            if (_parseErrors != null)
                return _parseErrors;

            List<ExpressionError> errors = new List<ExpressionError>();
            _root.Check(_variables, errors);
            if (errors.Count > 0)
                return errors;
            _compiled = true;
            return null;
        }

        public void AddVariable(IVariable variable)
        {
            _variables[variable.Name] = variable;
            _compiled = false;
        }

        /// <summary>
        /// Evaluates the expression with the variables' current values. Compiles first if needed
        /// and throws <see cref="InvalidOperationException"/> when that fails or when an operator
        /// meets operands it cannot combine.
        /// </summary>
        public object Evaluate()
        {
            if (!_compiled)
            {
                IList<ExpressionError> errors = Compile();
                if (errors != null)
                    throw new InvalidOperationException("Expression '" + _expression + "': " + errors[0].Message);
            }
            return _root.Evaluate(_variables);
        }

        /// <summary>
        /// Evaluates the expression and converts the result to <typeparamref name="T"/> (current
        /// culture for text).
        /// </summary>
        public T Evaluate<T>()
        {
            object result = Evaluate();
            if (result == null)
                return default(T);
            if (result is T)
                return (T)result;
            return (T)Convert.ChangeType(result, typeof(T), CultureInfo.CurrentCulture);
        }

        private void EnsureParsed()
        {
            if (_parsed)
                return;
            ExpressionParser parser = new ExpressionParser(_expression ?? string.Empty);
            ExpressionError error;
            _root = parser.ParseExpression(out error);
            _parseErrors = error == null ? null : new List<ExpressionError> { error };
            _expressionVariables = error == null ? parser.VariableNames : new List<string>();
            _compiled = false;
            _parsed = true;
        }
    }
}
