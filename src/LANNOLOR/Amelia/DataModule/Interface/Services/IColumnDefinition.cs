using System.Data;
using LANNOLOR.Math.Expression;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// A column of a model table: its field, data type, unit and how it is edited.
    /// </summary>
    public interface IColumnDefinition
    {
        string Field { get; }

        string Header { get; }

        DbType DbType { get; }

        int? MaxCharNum { get; }

        /// <summary>
        /// The status-code type whose codes the column holds; -1 when it holds none.
        /// </summary>
        int StatusCodeType { get; }

        bool IsDomain { get; }

        string DomainFilterField { get; }

        bool IsDerived { get; }

        bool IsUserDefined { get; }

        /// <summary>
        /// The expression of a derived column.
        /// </summary>
        string Expression { get; }

        MathExpression MathExpr { get; }

        /// <summary>
        /// Converts a value in SI unit to the user's unit and formats it.
        /// </summary>
        string GetValueInUserUnitAsString(double? x, int n = 4, EumTypeInfo typeInfo = null);

        string GetValueInUserUnitAsString(int? x, EumTypeInfo eumTypeInfo = null);
    }
}
