/*
 * Holds one boundary record as a flat set of optional values that DataContractSerializer reads and
 * writes under the fixed contract name and namespace given below. Every member is either a
 * nullable value type or a string, and EmitDefaultValue = false drops each member that is null. As
 * a result, a record carries only the fields that were set, and fields absent from incoming data
 * stay null.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    /// <summary>
    /// No member sets Order, so DataContractSerializer writes these members in alphabetical order
    /// by name, after any base-class members. Moving a property therefore changes nothing on the
    /// wire, but renaming one changes its element name.
    /// </summary>
    [DataContract(Name="msm_BBoundary", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_BBoundary : mu_Base
    {
       /// <summary>
       /// For a nullable number the suppressed default is null, not zero. TypeNo = 0 is still
       /// written and TypeNo = null is left out, so a reader can tell an explicit zero from an
       /// unset value.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public int? TypeNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? GroupNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? GridTypeNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ApplyBoundaryNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ConnectionTypeNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string ListName { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? LoadCategoryNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? SourceLocationNo { get; set; }
       /// <summary>
       /// The two source coordinates are independent nullables, so one can be set while the other
       /// is null.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public double? SourceXCoor { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? SourceYCoor { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string CatchID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string NodeID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string LinkID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? Distance { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? DistributeNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? Kmix { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? CatchLoadNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? OpenBoundaryNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? LoadTypeNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string Description { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? VariationNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ConstantValue { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? CyclicValue { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string DPProfileID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string TSConnection { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string DataTypeName { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string TimeseriesName { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ValidityIntervalNo { get; set; }
       /// <summary>
       /// Each validity bound is emitted only when set, and nothing here relates ValidityBegin to
       /// ValidityEnd, so either one may appear alone.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public DateTime? ValidityBegin { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public DateTime? ValidityEnd { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? StartupNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? StartupValue { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? StartupTime { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? Fraction { get; set; }
    }
}
