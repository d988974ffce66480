/*
 * Describes one catchment record for DataContractSerializer. It holds general fields such as Area
 * and Persons alongside large groups of optional parameters, grouped by name prefix (ModelA,
 * ModelB, ModelC1, ModelC2, ModelUHM). Null members are left out of the output and members missing
 * from input stay null, so a record can carry any subset of these groups. Two string constants
 * expose the table name and the ModelATACurveID member name for code that looks them up by string.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    /// <summary>
    /// The contract Name and Namespace are fixed strings, so renaming or moving the class in code
    /// leaves the serialized element name unchanged, while changing these strings changes what
    /// existing data must match.
    /// </summary>
    [DataContract(Name="msm_Catchment", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class msm_Catchment : mu_GeomBase
    {
        /// <summary>
        /// Both values are compile-time constants. ModelATACurveIDKey comes from nameof and equals
        /// "ModelATACurveID", so renaming the property updates it automatically. A const value is
        /// copied into every assembly that uses it, so those assemblies must be rebuilt to see a
        /// change. TableName repeats the contract name by hand, so the two agree only while they
        /// are edited together.
        /// </summary>
        public const string TableName = "msm_Catchment", ModelATACurveIDKey = nameof(ModelATACurveID);
       /// <summary>
       /// Area, Persons and every member below are nullable. A Persons of 0 is serialized, and only
       /// null is skipped.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public double? Area { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? Persons { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? HydrologicalModelNo { get; set; }
       /// <summary>
       /// AddFlowNo and AddFlow are stored separately with no link enforced between them, so each
       /// may be set or null on its own.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public int? AddFlowNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? AddFlow { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? RdiiNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? RdiiArea { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string ParRdiiID { get; set; }
       /// <summary>
       /// In the ModelA group, each value is independent. ModelATACurveID is the member named by
       /// ModelATACurveIDKey, so renaming it keeps the key in step but changes the serialized
       /// element name.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public double? ModelAImpArea { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string ModelAParAID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelALocalNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelAConcTime { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelARFactor { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelAILoss { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelACoeffNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelATACoeff { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string ModelATACurveID { get; set; }
       /// <summary>
       /// The ModelB fields follow the same rule: unset values are not written, so a catchment with
       /// no ModelB values set adds no ModelB elements to the output.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public string ModelBParBID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelBLocalNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBLength { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBSlope { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBAISteep { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBAIFlat { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBAPSmall { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBAPMedium { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBAPLarge { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBMISteep { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBMIFlat { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBMPSmall { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBMPMedium { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelBMPLarge { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelCLength { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelCSlope { get; set; }
       /// <summary>
       /// ModelC1 and ModelC2 have matching field shapes (ParCID, LocalNo, TimeConst, LagTime,
       /// RedFactor, ILoss) but are separate members, so changing one set does not affect the
       /// other.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC1EffectiveArea { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string ModelC1ParCID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelC1LocalNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC1TimeConst { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC1LagTime { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC1RedFactor { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC1ILoss { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC2ImperviousArea { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string ModelC2ParCID { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelC2LocalNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC2TimeConst { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC2LagTime { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC2RedFactor { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelC2ILoss { get; set; }
       /// <summary>
       /// The ModelUHM group mixes int? selectors with double? values. As elsewhere, no member
       /// validates another, so any combination is stored exactly as set.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMAreaFactor { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelUHMMethodNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMCp { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMSuhSlope { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelUHMLossModelNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMInitLoss { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMConstLoss { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMRunoffCoeff { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMCurveNum { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelUHMAMC { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMInitAbstractDepth { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelUHMLagTimeMethodNo { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMLagTime { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMHydraulicLength { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? ModelUHMLagCurveNum { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMSlope { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMSuhCt { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMSuhL { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMSuhLc { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMStreamSlope { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public double? ModelUHMBasFactor { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string Description { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string DataSource { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public string AssetName { get; set; }
       /// <summary>
       /// Element_S keeps its underscore in the serialized name, because the member name is taken
       /// from the property as written.
       /// </summary>
       [DataMember(EmitDefaultValue = false)]
       public int? Element_S { get; set; }
       [DataMember(EmitDefaultValue = false)]
       public int? NetTypeNo { get; set; }
    }
}
