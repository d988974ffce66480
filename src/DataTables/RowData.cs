using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// Data structure for storing data for one row in a table
    /// </summary>
    public class RowData : IRowData
    {
        private string _muid;
        /// <summary>
        /// muid;
        /// </summary>
        public string MUID
        {
            get { return _muid; }
            set { _muid = value; }
        }
        /// <summary>
        /// The array reference is kept and returned as is, so changes made through it show in this
        /// row and in every holder of the array.
        /// </summary>
        private string[] _data;
        /// <summary>
        /// One row of data
        /// </summary>
        public string[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
