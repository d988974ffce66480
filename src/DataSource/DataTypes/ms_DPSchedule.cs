/*
 * Data contract made of flat nullable integers: three counters (DaysNo, DatesNo, MonthsNo), then
 * seven WeekDay, thirty-one MonthDay and twelve Month members. Every member is an independent
 * auto-property with EmitDefaultValue = false, so a partly filled schedule serializes only the
 * values that were assigned. Nothing in the class computes, validates or links these values, so
 * any meaning they carry is up to the code that reads them.
 */
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes
{
    /// <summary>
    /// The Name and Namespace strings here, not the CLR class name, set the serialized root name
    /// and namespace. Renaming the class therefore keeps the wire format, but editing these strings
    /// breaks exchange with data already written.
    /// </summary>
    [DataContract(Name = "ms_DPSchedule", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes")]
    public class ms_DPSchedule: mu_Base
    {
        /// <summary>
        /// DaysNo, DatesNo and MonthsNo are separate from the numbered fields below. This class
        /// does not derive one from the other or check that they agree.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? DaysNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? DatesNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthsNo { get; set; }

        /// <summary>
        /// WeekDay1 to WeekDay7 are seven separate properties rather than an array, so each travels
        /// as its own element named after the property. With EmitDefaultValue false, a WeekDay3 of
        /// 0 is written but a null WeekDay3 is dropped, which lets a reader tell zero from unset.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? WeekDay1 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? WeekDay2 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? WeekDay3 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? WeekDay4 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? WeekDay5 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? WeekDay6 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? WeekDay7 { get; set; }

        /// <summary>
        /// MonthDay1 to MonthDay31 follow the same pattern. DataContractSerializer orders members
        /// that have no explicit Order alphabetically, so MonthDay10 comes before MonthDay2 in the
        /// output, which matters only to readers that depend on element order.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay1 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay2 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay3 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay4 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay5 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay6 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay7 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay8 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay9 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay10 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay11 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay12 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay13 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay14 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay15 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay16 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay17 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay18 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay19 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay20 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay21 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay22 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay23 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay24 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay25 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay26 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay27 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay28 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay29 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay30 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? MonthDay31 { get; set; }

        /// <summary>
        /// Month1 to Month12 add twelve more independent values. No range or consistency check is
        /// made on any integer in this class, so a value such as 99 is stored and serialized as
        /// given.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? Month1 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month2 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month3 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month4 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month5 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month6 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month7 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month8 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month9 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month10 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month11 { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Month12 { get; set; }
    }
}
