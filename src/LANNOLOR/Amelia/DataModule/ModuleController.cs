/*
 * Keeps user-defined table columns in step with the project file and the database through event
 * subscriptions, since Run does nothing. HookModuleToProjectRoot attaches a default-value node and
 * a static dictionary of column records to the project root. It must run before the other
 * handlers, because all of them read that dictionary. Before a save the dictionary is rebuilt from
 * the live tables, and before a database change the listed tables lose their user-defined columns.
 * After a project file opens, the listed columns are recreated and the UI is notified once.
 */
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using LANNOLOR.Amelia.DataModule.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Constants;


namespace LANNOLOR.Amelia.DataModule
{


    // Controls the do the work
    public class ModuleController : WorkItemController
    {
        #region Membership

        /// <summary>
        /// Do the actual work of the controller
        /// </summary>
        public override void Run()
        {
	

        }

        [EventSubscription(EventTopicNames.HookModuleToProjectRoot, ThreadOption.UserInterface)]
        public void HookModuleToProjectRoot(object sender, HookModuleEventArgs arg)
        {
            // To ensure that the DefaultValueReservoir is not released while the application is running, we store it in its own RootBackNode, although it is basically just a user data column.
            var undoRedoManager = WorkItem.Services.Get<IAmlUndoRedoManager>();
            // The same node is added as a sub node and also registered as the permanent module
            // root for the default-value reader, then published through AmeliaDefaultValues.
            var dr = new Services.DefaultValues.DefaultValueRootNode(null, WorkItem,undoRedoManager);
            arg.RootBackNode.AddSubNode(dr);
           
            arg.RootBackNode.AttachModuleRootNode(ProjectNodeData.Interface.ProjectFileReaderEnum.DefaultValueReader,
                ProjectNodeData.Interface.ModuleRootNodeModelType.PermanentNode,  dr);
            AmeliaDefaultValues.DefaultValueRootNode = dr;
            // The root record sits under the key "UserDefinedColumns" and column records sit
            // beside it under numbered keys; both fields are static, so every controller instance
            // shares them.
            _userDefinedColumnsInfoData = new Dictionary<string, ProjectNodeData.Interface.IProjectData>
            {
                {"UserDefinedColumns", _rootUserDefinedColData = new ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnRootData()}
            };
            arg.RootBackNode.AttachModuleRootNode(ProjectNodeData.Interface.ProjectFileReaderEnum.UserDefinedColumnReader,
                           ProjectNodeData.Interface.ModuleRootNodeModelType.PermanentNode, _userDefinedColumnsInfoData);

        }

        [EventSubscription(EventTopicNames.BeforeProjectFileSave, ThreadOption.UserInterface)]
        public void OnBeforeProjectFileSave(object sender, EventArgs<string> arg)
        {
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
            // The counter is shared across all tables so keys keep counting up: tables with two
            // and then one user-defined columns give _1, _2 and _3.
            int columnIndex = 0;     
            
            _userDefinedColumnsInfoData.Clear();
            _userDefinedColumnsInfoData.Add("UserDefinedColumns", _rootUserDefinedColData);
            foreach (var table in dataTableContainer.AllModelTables)
            {
                SaveUserDefinedColumnsToProjectData(table, ref columnIndex);
            }
            // Subtracts the root entry, so in the example above Count is 4 and SubnodeCount is 3.
            _rootUserDefinedColData.SubnodeCount = _userDefinedColumnsInfoData.Count - 1;
        }
         static Dictionary<string, ProjectNodeData.Interface.IProjectData> _userDefinedColumnsInfoData;
         static ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnRootData _rootUserDefinedColData;
        
         public void SaveUserDefinedColumnsToProjectData(IMUTable table, ref int columnIndex)
         {
             // Only columns from DefaultColumnCount onward are checked, and of those only the ones
             // flagged IsUserDefined are saved.
             for (var i = table.Columns.DefaultColumnCount; i < table.Columns.Count; i++)
             {
                 var c = table.Columns[i];
                 if (c.IsUserDefined)
                 {
                     ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData columnData =
                         new ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData()
                         {
                             IsDerived = c.IsDerived,
                             TableName = table.TableName,
                             Field = c.Field,
                             HeaderText = c.Header,
                             DataType = c.DbType,
                             Expression = c.Expression,
                         };
                     // The pre-increment makes the first key _1, and because the save handler
                     // clears the dictionary first and the index only grows, Add meets no
                     // duplicate key in that pass.
                     _userDefinedColumnsInfoData.Add(string.Format("UserDefinedColumns_{0}", ++columnIndex), columnData);
                 }
             }
         }

         [EventSubscription(EventTopicNames.DataBaseChanging, ThreadOption.UserInterface)]
         public void OnDataBaseChanging(object sender, DbChangeEventArgs e)
         {
             var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
             // Tables are found through the saved records, so a table named by several records is
             // cleared once per record.
             foreach (ProjectNodeData.Interface.IProjectData projectData in _userDefinedColumnsInfoData.Values)
             {
                 var columnData = projectData as ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData;
                 if (columnData != null)
                 {
                     // A saved table name that is not found is skipped.
                     IMUTable table = dataTableContainer.GetTable(columnData.TableName);
                     if (table != null) table.ClearAllUserDefinedColumns();
                 }
             }
             // Resets the dictionary to the root entry alone, so the next open or save starts from
             // an empty column list.
             _userDefinedColumnsInfoData.Clear();
             _userDefinedColumnsInfoData.Add("UserDefinedColumns", _rootUserDefinedColData);
         }

        [EventSubscription(EventTopicNames.DataBaseChanged, ThreadOption.UserInterface)]
        public void OnDataBaseChanged(object sender, DbChangeEventArgs arg)
        {
            // Database changes for any other reason leave the columns alone here.
            if (arg.Reason == Infrastructure.Interface.Enum.InvokeReason.OpenProjectFile)
            {
                var list = new List<ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData>();
                foreach (var item in _userDefinedColumnsInfoData)
                {
                    var data = item.Value as ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData;
                    if (data != null)
                    {
                        list.Add(data);
                        // The record joins the UI list even when its table is missing and
                        // AddUserDefinedColumn returns null.
                        AddUserDefinedColumn(data);
                    }
                }
                //updata column ui
                WorkItem.EventTopics[EventTopicNames.AddUserDefinedColumnUI].Fire(this, new EventArgs<IEnumerable<ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData>>(list), null, PublicationScope.Global);
            }
        }


        /// <summary>
        /// Adds one requested column with createNew set, so its type is None whatever IsDerived
        /// says. The record is not put in the dictionary here, because the save handler rebuilds it
        /// from the tables.
        /// </summary>
        [EventSubscription(EventTopicNames.AskForAddUserDefinedColumn, ThreadOption.UserInterface)]
        public void OnAskForAddUserDefinedColumn(object sender, EventArgs<ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData> arg)
        {
            var columnData = arg.Data;
            if (columnData == null) return;
            AddUserDefinedColumn(columnData, true);
            WorkItem.EventTopics[EventTopicNames.AddUserDefinedColumnUI].Fire(this, new EventArgs<IEnumerable<ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData>>(new[] { arg.Data }), null, PublicationScope.Global);
        }

        /// <summary>
        /// Returns the new column definition, or null when no table has the record's name; the
        /// shown callers ignore the result.
        /// </summary>
        IColumnDefinition AddUserDefinedColumn(ProjectNodeData.UserDefinedColumnCommon.UserDefinedColumnData columnInfo, bool createNew = false)
        {
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
            // The type is Normal or Derived according to IsDerived, but createNew replaces both
            // with None.
            var columnType = columnInfo.IsDerived ? Interface.DataType.UserDefinedColumnType.Derived : Interface.DataType.UserDefinedColumnType.Normal;
            if (createNew) columnType = Interface.DataType.UserDefinedColumnType.None;
            if (dataTableContainer[columnInfo.TableName] != null)
            {
                return dataTableContainer[columnInfo.TableName].AddUserDefinedColumn(columnType, columnInfo.HeaderText, columnInfo.Field,columnInfo.DataType, columnInfo.Expression);
            }
            return null;
        }
        #endregion
    }
}
