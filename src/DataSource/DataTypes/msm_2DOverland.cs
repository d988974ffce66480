/*
 * Carries the settings of one 2D overland record as a serializable data contract with no behavior
 * of its own. Every member is a nullable number or a string, so an unset value is null. Because
 * each DataMember sets EmitDefaultValue to false, those nulls are left out of the serialized form
 * and read back as null. The type also inherits MUID, AltID and UserDefinedFieldsData from
 * mu_Base, and mu_Base lists it as a known type so it can travel where mu_Base is declared.
 */
namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents msm_2DOverland database table.
    /// </summary>
    [DataContract(Name = "msm_2DOverland", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
	public class msm_2DOverland : mu_Base
	{
		// Properties
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> Model2DSelection
		{
			// Model2DSelection and the other int-coded settings are plain auto-properties with no
			// range check or mapping, so any int, negative ones included, is stored and serialized
			// as given.
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> CellRatio
		{
			get;
			set;
		}
		
		/// <summary>
		/// A value of 0 or 0.0 is still written out, because for a nullable type the default that
		/// EmitDefaultValue skips is null, not zero. Setting FillMissingValue to 0 and leaving it
		/// null therefore give different serialized output.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> FillMissingValue
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> MaxSearchRadius
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> Model2DArea
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string ModelAreaLayerName
		{
			get;
			set;
		}
		
		/// <summary>
		/// LLX, LLY, URX and URY are four independent doubles, and nothing in this class relates
		/// them to each other or to Model2DArea or ModelCellSize. Any consistency between them must
		/// be checked by the code that fills or reads the record.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> LLX
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> LLY
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> URX
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> URY
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> LandValue
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> HDEMSpecifiedValue
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> DryingDepth
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> FloodingDepth
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> BedResistance
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> ConstantManning
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> EddyViscosity
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> EddyValue
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> EddyFormulation
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> RainInclude
		{
			get;
			set;
		}
		
		/// <summary>
		/// For string members such as TimeSeriesFile only null is omitted when serializing; an
		/// empty string is not the default and is written, so empty and null stay distinct after a
		/// round trip.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string TimeSeriesFile
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> DefaultCouplingArea
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> SquareAreaCell
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> All2DRadius
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> AutoAlignCells
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string DemRasterName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string GroundItemName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string BedResistanceRasterName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string ManningNOItemName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> ModelCellSize
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string SelectRaster
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> SpecifiedValue
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> GroundItemUnit
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> ManningUnit
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> BRApplyNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> BRSpatiallyTypeNo
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<double> BROutside
		{
			get;
			set;
		}

        /// <summary>
        /// The double? and int? spelling used from here on is the same type as
        /// System.Nullable&lt;T&gt; above, so these members serialize exactly like the earlier
        /// ones.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? WLConstant
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false)]
        public int? WLApplyNo
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false)]
        public int? WLSpatiallyTypeNo
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false)]
        public double? WLOutside
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false)]
        public string WLLayerName
        {
            get;
            set;
        }
		
		[DataMember(EmitDefaultValue = false)]
		public string WLItemName
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public string WLItemUnit
		{
			get;
			set;
		}
		
		[DataMember(EmitDefaultValue = false)]
		public System.Nullable<int> WLConstantSpatiallyNo
		{
			get;
			set;
		}

        /// <summary>
        /// The one-line auto-property form is equivalent to the multi-line get/set blocks, so
        /// BoundaryWidth and BoundaryIndentation behave like every other nullable member.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? BoundaryWidth { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? BoundaryIndentation { get; set; }
	}
}
