/*
 * Defines the msm_ECOLABTemplate table, where each row names an ECO Lab template file and says
 * where it applies: to a node or a link, either directly by ID or through a selection list. The
 * coefficient, forcing and component tables hold template MUIDs in their ECOLABTemplateID columns.
 * That map is handed to the rename, delete and multi-delete commands. New rows point at a default
 * template under the installation root when that file exists. Validation checks the file and then
 * checks only the connection target that matches the row's type and connection type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;
using LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Generic.MikeZero.EUM;
using LANNOLOR.DHIfl;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class MsmECOLABTemplate : BaseTable<msm_ECOLABTemplate>
    {
        /// <summary>
        /// Maps each dependent table to the columns in it that hold a template MUID. The same map
        /// is given to RenameMuid, Delete and MultiDelete.
        /// </summary>
        readonly Dictionary<string, IEnumerable<string>> _relatedTableFields = new Dictionary<string, IEnumerable<string>>
        {
            { "msm_ECOLABCoeff", new[] { "ECOLABTemplateID" } },
            { "msm_ECOLABForcing", new[] { "ECOLABTemplateID" } },
            { "msm_ECOLABComponent", new[] { "ECOLABTemplateID" } }
        };

        public MsmECOLABTemplate()
        {
            _tableName = "msm_ECOLABTemplate";

            _columns.Add(new ColumnDefinition("MUID", Resources.DataTable_ID, Resources.DataTable_Identification,
                DbType.String, eumItem.eumIItemUndefined));
            // The lines from here on define nine built-in columns in order.
            _columns.Add(new ColumnDefinition("ApplyNo", Resources.Apply, Resources.DataTable_Identification, 
                DbType.Int32, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("TemplateFilename", Resources.File_name, Resources.MsmECOLABTemplate_Template_file,
                DbType.String, 256));
            _columns.Add(new ColumnDefinition("TypeNo", Resources.DataTable_Type, Resources.MsmECOLABTemplate_Connections,
                DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ConnectionTypeNo", Resources.Connection_Type, Resources.MsmECOLABTemplate_Connections,
               DbType.Int32, true));
            _columns.Add(new ColumnDefinition("ListID", Resources.MsmECOLABTemplate_List_ID, Resources.MsmECOLABTemplate_Connections,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("NodeID", Resources.Node_ID, Resources.MsmECOLABTemplate_Connections,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("LinkID", Resources.Link_ID, Resources.MsmECOLABTemplate_Connections,
                DbType.String, eumItem.eumIItemUndefined));
            _columns.Add(new ColumnDefinition("Description", Resources.DataTable_Description, Resources.DataTable_Description,
              DbType.String, 256));

            // Fixes the nine built-in columns as the default count and sizes the reusable row
            // buffer to match.
            _columns.DefaultColumnCount = _columns.Count;
            _currentRow.Data = new string[_columns.Count];
        }

        public override string Description
        {
            get { return Resources.MsmECOLABTemplateDescription; }
        }

        public override string TableDisplayName
        {
            get { return Resources.ECOLABTemplateDisplayName; }
        }

        public override IDBCommand GetSetValueCommand(string muid, string column, string newValue, string coalescingValue = null)
        {
            // Only a MUID change to an unused value gets the rename command that also receives the
            // related-table map. Renaming to an existing MUID, and every other column, falls
            // through to the base command.
            if (column == "MUID" && !IsMUIDExist(newValue))
            {
                return new RenameMuid(this, muid, newValue, _relatedTableFields);
            }

            return base.GetSetValueCommand(muid, column, newValue, coalescingValue);
        }

        public override IDBCommand GetDeleteCommand(string muid)
        {
            // A null or empty MUID yields no command at all, rather than a Delete.
            if (string.IsNullOrEmpty(muid))
            {
                return null;
            }

            Delete command = new Delete(this, muid, _relatedTableFields);
            return command;
        }

        public override IDBCommand GetMultiDeleteCommand(List<string> muids)
        {
            // The related-table map goes with the bulk delete too, the same as with a single
            // delete.
            MultiDelete command = new MultiDelete(this, muids, _relatedTableFields);
            return command;
        }

        protected override void InsertSpecific(IMUData msmData, ref IDbCommand command)
        {
            msm_ECOLABTemplate item = msmData as msm_ECOLABTemplate;
            _dataTables.DataSourceBase.Insert(item, ref command);
        }

        protected override IDbCommand MultiInsertSpecific(IEnumerable<IMUData> data)
        {
            // The first element is passed as the type sample for the bulk insert, so an empty
            // sequence makes First() throw InvalidOperationException.
            return _dataTables.DataSourceBase.MultiInsert(data, data.First() as msm_ECOLABTemplate);
        }

        public override string CreateUniqueMuid()
        {
            return CreateUniqueMuid("ECOLAB_template_");
        }

        public override IMUData CreateRowData(string newMuid = null)
        {
            string muid = newMuid ?? CreateUniqueMuid();

            // Builds the default template path under the installation root. If the file is not
            // there, TemplateFilename stays null, and DoValidateRow will then report the template
            // file as invalid until one is set.
            string mikeZeroDir = LANNOLORConfigFiles.GetInstallationRoot();
            string filePath = Path.Combine(mikeZeroDir, @"MIKE URBAN\Templates\ECOLAB\MIKE1DWQ.ecolab");
            string file = null;
            if (File.Exists(filePath))
            {
                file = filePath;
            }

            // New templates start with ApplyNo 1 and ConnectionTypeNo 1. The node, link and list
            // IDs are left unset.
            return new msm_ECOLABTemplate
            {
                MUID = muid,
                AltID = DataTables.DataSourceBase.ScenarioManager.GetCurrentAlternative(_tableName).AltID,
                ApplyNo = 1,
                ConnectionTypeNo = 1,
                TemplateFilename = file
            };
        }

        public override IRowData GetRow(string muid)
        {
            // An unknown MUID returns the shared _currentRow unchanged, still holding the last row
            // read.
            msm_ECOLABTemplate row = Get(muid) as msm_ECOLABTemplate;
            if (row == null)
            {
                return _currentRow;
            }

            _currentRow.MUID = row.MUID;
            _currentRow.Data[_columns.GetIndex("MUID")] = row.MUID; ;
            // Integer fields are turned into strings, since the row buffer holds only strings.
            _currentRow.Data[_columns.GetIndex("ApplyNo")] = Convert.ToString(row.ApplyNo);
            _currentRow.Data[_columns.GetIndex("TemplateFilename")] = row.TemplateFilename;
            _currentRow.Data[_columns.GetIndex("TypeNo")] = Convert.ToString(row.TypeNo); 
            _currentRow.Data[_columns.GetIndex("ConnectionTypeNo")] = Convert.ToString(row.ConnectionTypeNo); 
           
            _currentRow.Data[_columns.GetIndex("ListID")] = row.ListID;
            _currentRow.Data[_columns.GetIndex("NodeID")] = row.NodeID;
            _currentRow.Data[_columns.GetIndex("LinkID")] = row.LinkID;
            _currentRow.Data[_columns.GetIndex("Description")] = row.Description;

            // The base class fills any user-defined columns on the same buffer after the built-in
            // ones.
            return FillRowValuesForUserDefinedColumns(_currentRow);
        }

        protected override bool DoValidateRow(IMUData row)
        {
            // Rows of another type are not checked and count as valid.
            var element = row as msm_ECOLABTemplate;
            if (element == null)
            {
                return true;
            }

            var dictionary = new Dictionary<string, string>();
            // The file check runs for every row. A relative path is resolved by File.Exists
            // against the process's current directory.
            if (string.IsNullOrEmpty(element.TemplateFilename) || !File.Exists(element.TemplateFilename))
            {
                dictionary.Add("TemplateFilename", Resources.MsmECOLABTemplate_Invalid_template_file);
            }

            // check NodeID or selectionlist for Node connection
            if (element.TypeNo == (int)ECOLABTemplateType.Node && element.ConnectionTypeNo == (int)ECOLABConnectionType.Nodes)
            {
                if (string.IsNullOrEmpty(element.NodeID))
                {
                    dictionary.Add("NodeID", string.Format(Resources.MuTable_ID_should_not_be_empty, Resources.CS_Node));
                }
                else
                {
                    // When the _nodeIds set is filled, membership is checked there. Otherwise the
                    // msm_Node table is asked whether the MUID exists in the active data.
                    bool nodeOk = _nodeIds == null ? _dataTables["msm_Node"].IsMuidExistInActive(element.NodeID) : _nodeIds.Contains(element.NodeID);
                    if (!nodeOk)
                    {
                        dictionary.Add("NodeID", string.Format(Resources.MuTable_ID_is_invalid, Resources.CS_Node));
                    }
                }
            }
            else if (element.TypeNo == (int)ECOLABTemplateType.Node && element.ConnectionTypeNo == (int)ECOLABConnectionType.Selection)
            {
                if (string.IsNullOrEmpty(element.ListID))
                {
                    dictionary.Add("ListID", Resources.MuTable_Selection_ID_should_not_be_empty);
                }
                else
                {
                    var selectionTable = ((IMSSelectionTable)_dataTables["m_Selection"]);
                    // The selection list is valid only if it contains msm_Node. With the cached
                    // _selectionListToTables map, a list ID that is not a key counts as invalid;
                    // without it, the selection table is queried directly.
                    bool selectionOk = _selectionListToTables == null ? selectionTable.GetTablesInSelection(element.ListID).Contains("msm_Node")
                                                                    : (_selectionListToTables.ContainsKey(element.ListID) && _selectionListToTables[element.ListID].Contains("msm_Node"));
                    if (!selectionOk)
                    {
                        dictionary.Add("ListID", Resources.MuTable_Selection_ID_is_invalid);
                    }
                }
            }
            else if (element.TypeNo == (int)ECOLABTemplateType.Link && element.ConnectionTypeNo == (int)ECOLABConnectionType.Links)
            {
                if (string.IsNullOrEmpty(element.LinkID))
                {
                    dictionary.Add("LinkID", string.Format(Resources.MuTable_ID_should_not_be_empty, Resources.CS_Link));
                }
                else
                {
                    // Same as the node check, but against _linkIds or the msm_Link table.
                    bool linkOk = _linkIds == null ? _dataTables["msm_Link"].IsMuidExistInActive(element.LinkID) : _linkIds.Contains(element.LinkID);
                    if (!linkOk)
                    {
                        dictionary.Add("LinkID", string.Format(Resources.MuTable_ID_is_invalid, Resources.CS_Link));
                    }
                }
            }
            else if (element.TypeNo == (int)ECOLABTemplateType.Link && element.ConnectionTypeNo == (int)ECOLABConnectionType.Selection)
            {
                if (string.IsNullOrEmpty(element.ListID))
                {
                    dictionary.Add("ListID", Resources.MuTable_Selection_ID_should_not_be_empty);
                }
                else
                {
                    var selectionTable = ((IMSSelectionTable)_dataTables["m_Selection"]);
                    // The selection list must contain msm_Link here, with the same cached or
                    // direct lookup as the node case.
                    bool selectionOk = _selectionListToTables == null ? selectionTable.GetTablesInSelection(element.ListID).Contains("msm_Link")
                                                                    : (_selectionListToTables.ContainsKey(element.ListID) && _selectionListToTables[element.ListID].Contains("msm_Link"));
                    if (!selectionOk)
                    {
                        dictionary.Add("ListID", Resources.MuTable_Selection_ID_is_invalid);
                    }
                }
            }

            // Any other pairing of TypeNo and ConnectionTypeNo skips the connection checks, so
            // only the file message can appear.
            if (dictionary.Count > 0)
            {
                validationInfo.Add(element.MUID, dictionary);
            }
            // Because of short-circuiting, the base validation runs only when this method found no
            // errors. For example, a missing file returns false before the base checks are
            // reached.
            return dictionary.Count == 0 && base.DoValidateRow(row);
        }
    }
}
