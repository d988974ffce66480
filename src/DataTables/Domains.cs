using System;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Properties;
using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    /// <summary>
    /// A sorted map from a coded integer value to its display text, kept in key order.
    /// </summary>
    public class Domain : SortedList<int, string>
    {
        public Domain()
        {
        }

        public Domain(int code, string text)
        {
           Add(code,text);
        }
    }

    /// <summary>
    /// Associates field names with a certain domain code . e.g. : type , has the domain code of Node and Link
    /// </summary>
    public class FieldNameToDomainNameMap:Dictionary<string,string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldNameToDomainNameMap"/> class.
        /// </summary>
        /// <param name="FieldName">Name of the field.</param>
        /// <param name="DomainName">Name of the domain.</param>
        public FieldNameToDomainNameMap(string FieldName, string DomainName)
        {
            Add(FieldName, DomainName);
        }

        /// <summary>
        /// Returns null when the field has no domain, instead of throwing.
        /// </summary>
        public string GetDomainName(string fieldName)
        {
            string domainName;
            TryGetValue(fieldName, out domainName);
            return domainName;
        }
    }

    public static class Domains
    {
        /// <summary>
        /// Stores the tables and it's fields and the domain code used for those fields
        /// </summary>
        private static readonly Dictionary<string, FieldNameToDomainNameMap> _tables;
        /// <summary>
        /// Domain storage . Contains items with keys like:LinkTypeDomain, LinkTypePipe etc
        /// </summary>
        private static readonly Dictionary<string, Domain> _domains;
        /// <summary>
        /// A lazily created cache of the union domains, keyed by the base domain name; it has no
        /// lock, so it assumes single-threaded use.
        /// </summary>
        private static Dictionary<string, Domain> _virtualDynamicDomains;

        /// <summary>
        /// Static constructor . Performs one time initializing
        /// </summary>
        static Domains()
        {
            _tables=new Dictionary<string, FieldNameToDomainNameMap>();
            _domains=new Dictionary<string, Domain>();
            try
            {
                var resman = Resources.ResourceManager;
                //Reads the domain values from the Resources.DomainValues string
               
                string[] domainValues = Resources.DomainValues.Split("\t\n".ToCharArray());
                // The bound stops before a trailing incomplete record, so a line with fewer than
                // three fields at the end is skipped.
                for (int i = 0; i < domainValues.Count() - 2; i = i + 3)
                {
                    bool extractedItemHasSubDomains = _domains.ContainsKey(domainValues[i]);
                    if (extractedItemHasSubDomains)
                    {
                        // The text resource key is the domain name followed by the code, e.g.
                        // domain A with code 3 reads resource "A3"; a repeated code throws from
                        // SortedList.Add.
                        _domains[domainValues[i]].Add(int.Parse(domainValues[i + 2].Trim(" \r".ToCharArray())),
                            resman.GetString(domainValues[i] + domainValues[i + 2].Trim(" \r".ToCharArray())));
                        continue;
                    }
                    _domains.Add(domainValues[i], new Domain(int.Parse(domainValues[i + 2].Trim(" \r".ToCharArray())),
                        resman.GetString(domainValues[i] + domainValues[i + 2].Trim(" \r".ToCharArray()))));
                }
                // Reads "Domain fields" from the Resources.DomainFields string, and creates a Dictionary _tables 
                // which stores a FieldNameToDomainNameMap objects associated with each table name as keys. The 
                //DomainNames used in FieldNameToDomainNameMap objects must be a key in _domains dictionary
                //e.g FieldNameToDomainNameMap(type,LinkTypeDomain} where LinkTypeDomain is a key in _domains

                    string[] domainFields = Resources.DomainFields.Split("\t\n".ToCharArray());

                // The field records have the form table, field, domain name; a field listed twice
                // in one table is treated as an error.
                for (int i = 0; i < domainFields.Count() - 2; i = i + 3)
                {
                    if (_tables.ContainsKey(domainFields[i]))
                    {
                        var fieldNameNeedingDifferentSubDomainId = domainFields[i + 1].Trim(" \r".ToCharArray());
                        var domainNameForSpecificField = domainFields[i + 2].Trim(" \r".ToCharArray());
                        if (_tables[domainFields[i]].ContainsKey(fieldNameNeedingDifferentSubDomainId))
                        {
                            throw new Exception(string.Format(
                               "Domain name already exists for field {0} in table {1}", domainNameForSpecificField,
                                domainFields[i]));
                        }
                        _tables[domainFields[i]]
                            .Add(fieldNameNeedingDifferentSubDomainId, domainNameForSpecificField);


                        continue;
                    }
                    _tables.Add(domainFields[i],
                        new FieldNameToDomainNameMap(domainFields[i + 1].Trim(" \r".ToCharArray()),
                            domainFields[i + 2].Trim(" \r".ToCharArray())));
                }
            }
            catch (Exception e)
            {
                // Any parse or duplicate error stops loading at that record, so the entries read
                // so far stay in place and the rest are lost.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Gets the domain name for table column.
        /// </summary>
        /// <param name="TableName">Name of the table.</param>
        /// <param name="ColumnName">Name of the column.</param>
        /// <returns></returns>
        public static string GetDomainNameForTableColumn(string TableName, string ColumnName)
        {
            if (_tables.ContainsKey(TableName))
            {
                return _tables[TableName].GetDomainName(ColumnName);
            }

            return null;
        }

        /// <summary>
        /// Generates a Domain (i.e. a dictionary of values to a string) commonly used by tables to assign value IDs 
        /// to locale strings (i.e. String IDs) as the union of the numbered subdomains of the column's domain.
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="subDomainStart"></param>
        /// <param name="inMaxRange"></param>
        /// <returns>Domain of the merged dictionaries of [value , string] pairs</returns>
        private static Domain GetDynamicDomainUnionForTableColumn(string TableName, string ColumnName,
            int subDomainStart = 00, int inMaxRange = 60)
        {
            Domain theDomainOfValues = null; //dictionary of int valueid, string string id
            if (_virtualDynamicDomains == null)
            {
                _virtualDynamicDomains = new Dictionary<string, Domain>();
            }
            //if the the required field in the required table exists
            if (_tables.ContainsKey(TableName))
            {
                var domainName = _tables[TableName].GetDomainName(ColumnName); //QualityDomain e.g a[id] = "ipc_QualityId"
                int subDomainId = subDomainStart; //unique integer identifier for a domain such as for GH.mdb, because of changes The QualityDomain is Obsolete . Rather there are now range type of domains specified by the related type column
                if (domainName != null) //if we already found the DomainName for the columnName
                {
                    // Once built, a union is cached for the whole process, so later changes to
                    // _domains are never seen by it.
                    if (_virtualDynamicDomains.ContainsKey(domainName)) return _virtualDynamicDomains[domainName]; 

                    // iterate this many times incrementing subDomainId , 0 should be for default pipes . Say for pipe type a[id], when subDomainId==0 -> domainName=ipc_QualityIdPipeDefault e.g. index value-String id pair might be (0, "HW.33.145"), (1, "DM.34"), (2, "AP.23"), (3, "HP_A.4"), (4, "HP_B.42"), (5, "UD_A.34"), (6, "UD_B.25")
                    //GetDomain returns the actual containing the above stated dics. , but we want to fetch each dictionary and do a union ,i.e. subsequent dictionary should not overwirte in case of duplicate keys
                    while (inMaxRange > subDomainId || _domains.ContainsKey(domainName + subDomainId))
                    {
                        string differrentiatingDomainName = domainName + subDomainId; //say QualityDomain0
                        subDomainId++;
                        if (_domains.ContainsKey(differrentiatingDomainName))
                        {
                            Domain celldomainIndexValueToString = _domains[differrentiatingDomainName];
                            if (theDomainOfValues == null)
                                theDomainOfValues = new Domain();

                            foreach (KeyValuePair<int, string> keyValuePair in celldomainIndexValueToString)
                            {
                                // The first sub-domain wins on a duplicate code; lower suffixes
                                // take priority.
                                if (theDomainOfValues.ContainsKey(keyValuePair.Key))
                                    continue;
                                theDomainOfValues.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                        }
                    }
                    // This can store null when no sub-domain exists, and that null is then
                    // returned from the cache.
                    _virtualDynamicDomains.Add(domainName, theDomainOfValues);
                }
            }
            return theDomainOfValues;
        }
        /// <summary>
        /// Gets the domain for the given table and field/column
        /// </summary>
        /// <param name="TableName">Name of the table.</param>
        /// <param name="ColumnName">Name of the column.</param>
        /// <param name="subDomainId"></param>
        /// <returns></returns>
        public static Domain GetDomainForTableColumn(string TableName, string ColumnName, string subDomainId = null)
        {
            // get the domain name for a column of the given tabel
            if (!_tables.ContainsKey(TableName))
                return null;
            var domainName= _tables[TableName].GetDomainName(ColumnName);// e.g. domainName= "ipc_QualityId"

            if (domainName == null)
                return null;

            // if subDomainId is given, add this to domain name to find custom domain
            if (subDomainId!=null)
                domainName += subDomainId;

            if (_domains.ContainsKey(domainName))//exact domain name
                return _domains[domainName];
            else
            {
                // When there is no exact match, it falls back to the union of the numbered
                // sub-domains using the default range, and the requested suffix is ignored.
                return GetDynamicDomainUnionForTableColumn(TableName, ColumnName);
            }
        }

        /// <summary>
        /// Get the names of the columns in the given table that have domains for it.
        /// </summary>
        /// <param name="TableName">Name of the table.</param>
        /// <returns>List of column names in the given table that have domain values.</returns>
        public static List<String> GetFieldsWithDomain(string TableName)
        {
            if (_tables.ContainsKey(TableName))
            {
                var fieldsWithDomain=new List<string>();
                foreach (var keyvalue in _tables[TableName])
                {
                    fieldsWithDomain.Add(keyvalue.Key);
                }
                return fieldsWithDomain;
            }
            return null;
        }
        /// <summary>
        /// To find whether a field has a domain or not
        /// </summary>
        /// <param name="TableName">Name of the table.</param>
        /// <param name="ColumnName">Name of the column.</param>
        /// <returns></returns>
        public static bool HasDomain(string TableName, string ColumnName)
        {
            // This goes through the union fallback, so it returns true when only the numbered
            // sub-domains exist.
            return (GetDomainForTableColumn(TableName, ColumnName) != null);
        }

    }
}
