// Stand-in for the maker's math-expression library: one parse or compile error.
namespace LANNOLOR.Math.Expression
{
    public class ExpressionError
    {
        internal ExpressionError(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
