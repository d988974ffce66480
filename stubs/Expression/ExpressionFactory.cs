// Stand-in for the maker's math-expression library: creates typed variables.
namespace LANNOLOR.Math.Expression
{
    public class ExpressionFactory
    {
        /// <summary>
        /// Creates an unbound variable of type <typeparamref name="T"/> named
        /// <paramref name="name"/>, to be added with <see cref="MathExpression.AddVariable"/>.
        /// </summary>
        public Variable<T> CreateVariable<T>(string name)
        {
            return new Variable<T>(name);
        }
    }
}
