/*
 * Data contract for one flat record of numeric parameters. An integer LIDTypeNo is stored beside
 * several groups of double values, and further integer codes SFlowCalculationNo and
 * DrainCapacityTypeNo sit among them. Every member is nullable, and null is the only "not set"
 * marker, because EmitDefaultValue is off and null members are dropped on serialization. Nothing
 * in the class validates ranges or decides which members apply to a given LIDTypeNo, so any checks
 * belong to the code that reads these records.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "msm_LIDcontrol")]

    public class msm_LIDcontrol : mu_Base
    {
		/// <summary>
		/// The one type code in this record. All other parameters sit in the same object whatever
		/// its value, so unused ones are simply left null.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? LIDTypeNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? StorHt { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? VegFrac { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Xslope { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Rough { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Slope { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? SThick { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Por { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? FC { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? WP { get; set; }

		/// <summary>
		/// This integer code appears between the double parameters. It is stored like them, with no
		/// link to LeakageCapacity or InfiltrationCapacity enforced here.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? SFlowCalculationNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? LeakageCapacity { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? InfiltrationCapacity { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Ksat { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Kcoeff { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Suct { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? PThick { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? PVPorosity { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? FracImp { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Perm { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? PVclog { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Height { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? SVPorosity { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Filt { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? SVclog { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? HOffset { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Expon { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? Delay { get; set; }

		/// <summary>
		/// DrainCapacityTypeNo is followed by both an area value and a flow value. Both can be set
		/// at once, and the class does not clear either one based on the code.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public int? DrainCapacityTypeNo { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? DrainCapacityArea { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? DrainCapacityFlow { get; set; }

		/// <summary>
		/// The DM-prefixed trio closes the record. Each is an independent nullable double, like
		/// every other parameter here.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? DMThick { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? DMVPorosity { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? DMRough { get; set; }
    }
}
