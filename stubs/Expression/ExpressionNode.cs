// Stand-in for the maker's math-expression library: the parsed expression tree and its evaluation.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LANNOLOR.Math.Expression
{
    /// <summary>
    /// A node of a parsed expression. Numbers are evaluated as double, text as string, conditions
    /// as bool; variables give whatever their value holds (any numeric type counts as a number).
    /// </summary>
    internal abstract class ExpressionNode
    {
        /// <summary>Adds an error for each unknown variable or function, or wrong argument count.</summary>
        public abstract void Check(IDictionary<string, IVariable> variables, List<ExpressionError> errors);

        public abstract object Evaluate(IDictionary<string, IVariable> variables);

        protected static bool IsNumber(object value)
        {
            return value is double || value is int || value is long || value is float || value is decimal
                || value is short || value is byte || value is sbyte || value is ushort || value is uint || value is ulong;
        }

        protected static double ToNumber(object value, string operation)
        {
            if (!IsNumber(value))
                throw new InvalidOperationException("'" + operation + "' needs a number, not " + Describe(value));
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        protected static bool ToBool(object value, string operation)
        {
            if (!(value is bool))
                throw new InvalidOperationException("'" + operation + "' needs a condition, not " + Describe(value));
            return (bool)value;
        }

        protected static string Describe(object value)
        {
            return value == null ? "an empty value" : "a " + value.GetType().Name + " (" + value + ")";
        }
    }

    internal sealed class ConstantNode : ExpressionNode
    {
        private readonly object _value;

        public ConstantNode(object value)
        {
            _value = value;
        }

        public override void Check(IDictionary<string, IVariable> variables, List<ExpressionError> errors)
        {
        }

        public override object Evaluate(IDictionary<string, IVariable> variables)
        {
            return _value;
        }
    }

    internal sealed class VariableNode : ExpressionNode
    {
        private readonly string _name;

        public VariableNode(string name)
        {
            _name = name;
        }

        public override void Check(IDictionary<string, IVariable> variables, List<ExpressionError> errors)
        {
            if (!variables.ContainsKey(_name))
                errors.Add(new ExpressionError("Unknown variable '" + _name + "'"));
        }

        public override object Evaluate(IDictionary<string, IVariable> variables)
        {
            return variables[_name].Value;
        }
    }

    internal sealed class UnaryNode : ExpressionNode
    {
        private readonly string _op;
        private readonly ExpressionNode _operand;

        public UnaryNode(string op, ExpressionNode operand)
        {
            _op = op;
            _operand = operand;
        }

        public override void Check(IDictionary<string, IVariable> variables, List<ExpressionError> errors)
        {
            _operand.Check(variables, errors);
        }

        public override object Evaluate(IDictionary<string, IVariable> variables)
        {
            object value = _operand.Evaluate(variables);
            switch (_op)
            {
                case "NOT":
                    return !ToBool(value, _op);
                case "-":
                    return -ToNumber(value, _op);
                default:
                    return ToNumber(value, _op);
            }
        }
    }

    internal sealed class BinaryNode : ExpressionNode
    {
        private readonly string _op;
        private readonly ExpressionNode _left;
        private readonly ExpressionNode _right;

        public BinaryNode(string op, ExpressionNode left, ExpressionNode right)
        {
            _op = op;
            _left = left;
            _right = right;
        }

        public override void Check(IDictionary<string, IVariable> variables, List<ExpressionError> errors)
        {
            _left.Check(variables, errors);
            _right.Check(variables, errors);
        }

        public override object Evaluate(IDictionary<string, IVariable> variables)
        {
            object left = _left.Evaluate(variables);
            switch (_op)
            {
                case "AND":
                    return ToBool(left, _op) && ToBool(_right.Evaluate(variables), _op);
                case "OR":
                    return ToBool(left, _op) || ToBool(_right.Evaluate(variables), _op);
            }

            object right = _right.Evaluate(variables);
            switch (_op)
            {
                case "+":
                    if (left is string || right is string)
                        return Convert.ToString(left, CultureInfo.CurrentCulture) + Convert.ToString(right, CultureInfo.CurrentCulture);
                    return ToNumber(left, _op) + ToNumber(right, _op);
                case "-":
                    return ToNumber(left, _op) - ToNumber(right, _op);
                case "*":
                    return ToNumber(left, _op) * ToNumber(right, _op);
                case "/":
                    return ToNumber(left, _op) / ToNumber(right, _op);
                case "%":
                    return ToNumber(left, _op) % ToNumber(right, _op);
                case "^":
                    return System.Math.Pow(ToNumber(left, _op), ToNumber(right, _op));
                case "=":
                    return AreEqual(left, right);
                case "<>":
                    return !AreEqual(left, right);
                case "<":
                    return Compare(left, right) < 0;
                case "<=":
                    return Compare(left, right) <= 0;
                case ">":
                    return Compare(left, right) > 0;
                default:
                    return Compare(left, right) >= 0;
            }
        }

        /// <summary>Values of different kinds are never equal; two empty values are.</summary>
        private static bool AreEqual(object left, object right)
        {
            if (left == null || right == null)
                return left == null && right == null;
            if (IsNumber(left) && IsNumber(right))
                return Convert.ToDouble(left, CultureInfo.InvariantCulture) == Convert.ToDouble(right, CultureInfo.InvariantCulture);
            if (left.GetType() != right.GetType())
                return false;
            return left.Equals(right);
        }

        private int Compare(object left, object right)
        {
            if (IsNumber(left) && IsNumber(right))
                return Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
            if (left is string && right is string)
                return string.CompareOrdinal((string)left, (string)right);
            if (left is DateTime && right is DateTime)
                return ((DateTime)left).CompareTo((DateTime)right);
            throw new InvalidOperationException("'" + _op + "' cannot compare " + Describe(left) + " with " + Describe(right));
        }
    }

    internal sealed class FunctionNode : ExpressionNode
    {
        private readonly string _name;
        private readonly List<ExpressionNode> _arguments;

        public FunctionNode(string name, List<ExpressionNode> arguments)
        {
            _name = name.ToLowerInvariant();
            _arguments = arguments;
        }

        public override void Check(IDictionary<string, IVariable> variables, List<ExpressionError> errors)
        {
            int min, max;
            switch (_name)
            {
                case "abs":
                case "sqrt":
                case "exp":
                case "log":
                case "log10":
                case "sin":
                case "cos":
                case "tan":
                case "floor":
                case "ceiling":
                    min = max = 1;
                    break;
                case "round":
                    min = 1;
                    max = 2;
                    break;
                case "pow":
                    min = max = 2;
                    break;
                case "min":
                case "max":
                    min = 1;
                    max = int.MaxValue;
                    break;
                case "iif":
                    min = max = 3;
                    break;
                default:
                    errors.Add(new ExpressionError("Unknown function '" + _name + "'"));
                    return;
            }
            if (_arguments.Count < min || _arguments.Count > max)
                errors.Add(new ExpressionError("Wrong number of arguments for function '" + _name + "'"));
            foreach (ExpressionNode argument in _arguments)
                argument.Check(variables, errors);
        }

        public override object Evaluate(IDictionary<string, IVariable> variables)
        {
            if (_name == "iif")
            {
                bool condition = ToBool(_arguments[0].Evaluate(variables), _name);
                return _arguments[condition ? 1 : 2].Evaluate(variables);
            }

            double[] x = new double[_arguments.Count];
            for (int i = 0; i < x.Length; i++)
                x[i] = ToNumber(_arguments[i].Evaluate(variables), _name);

            switch (_name)
            {
                case "abs": return System.Math.Abs(x[0]);
                case "sqrt": return System.Math.Sqrt(x[0]);
                case "exp": return System.Math.Exp(x[0]);
                case "log": return System.Math.Log(x[0]);
                case "log10": return System.Math.Log10(x[0]);
                case "sin": return System.Math.Sin(x[0]);
                case "cos": return System.Math.Cos(x[0]);
                case "tan": return System.Math.Tan(x[0]);
                case "floor": return System.Math.Floor(x[0]);
                case "ceiling": return System.Math.Ceiling(x[0]);
                case "round": return System.Math.Round(x[0], x.Length > 1 ? (int)x[1] : 0, MidpointRounding.AwayFromZero);
                case "pow": return System.Math.Pow(x[0], x[1]);
                case "min":
                    double min = x[0];
                    foreach (double v in x)
                        min = System.Math.Min(min, v);
                    return min;
                default:
                    double max = x[0];
                    foreach (double v in x)
                        max = System.Math.Max(max, v);
                    return max;
            }
        }
    }
}
