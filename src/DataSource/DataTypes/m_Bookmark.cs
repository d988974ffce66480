/*
 * Data contract for a bookmark record holding a model type number and a rectangle given by two
 * corner points. Every member is nullable, so null means unset, and with EmitDefaultValue off it
 * is left out when serialized.
 */
using System.Runtime.Serialization;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    [DataContract(Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes", Name = "m_Bookmark")]

    public class m_Bookmark : mu_Base
    {
		[DataMember(EmitDefaultValue = false)]
		public int? ModelTypeNo { get; set; }

		/// <summary>
		/// The bottom-left and top-right pairs are stored as given; nothing here checks that the
		/// first corner lies below and left of the second.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? BottomLeftXCoor { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? BottomLeftYCoor { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? TopRightXCoor { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public double? TopRightYCoor { get; set; }
    }
}
