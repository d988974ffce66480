using LANNOLOR.Generic.MikeZero;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The unit information of a quantity: the user unit and the SI unit it is stored in. Plain
    /// fields, as the unit library fills them through out arguments.
    /// </summary>
    public class EumTypeInfo
    {
        public eumItem eumItem;

        public string eumUnitName;

        public int userUnitKey;

        public string userUnitDescription;

        public int sIunitKey;
    }
}
