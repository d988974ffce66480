namespace LANNOLOR.Amelia.Infrastructure.Interface.Enum
{
    /// <summary>
    /// The kinds of status code kept in m_StatusCode.StatusCodeTypeNo; a column of an element
    /// table refers to one of them through ColumnDefinition.StatusCodeType.
    /// </summary>
    public enum StatusCodeTypeEnum
    {
        /// <summary>Data status of an element (Element_S).</summary>
        DataStatus = 1,

        /// <summary>Load categories of boundaries and load points (LoadCategoryNo).</summary>
        SupplyDemand = 2,

        /// <summary>Sub-model a node or station belongs to (SubModelNo).</summary>
        ModelRun = 3,

        /// <summary>Network type of an element (NetTypeNo).</summary>
        NetworkTypes = 4,
    }
}
