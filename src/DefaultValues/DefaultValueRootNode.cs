/*
 * Root of the default-value tree: it holds one table node per table, and each table node holds
 * field nodes. AddDefaultValue sends a value to an update of an existing field, a field add on an
 * existing table, or a new table. Adding and removing table nodes record each other as undo
 * actions. The constructor publishes the project status manager through a static property that
 * table nodes use to mark the project modified, so a root must exist before any table node
 * changes. Project data stores only the child count, and loading it creates that many blank table
 * nodes.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.DefaultValueCommon;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.SysCommonModule.Interface.Services;
using Microsoft.Practices.CompositeUI;

namespace LANNOLOR.Amelia.DataModule.Services.DefaultValues
{
    /// <summary>
    /// Tree control node object to store default value
    /// </summary>
    public class DefaultValueRootNode : DefaultValueBackNodeBase
    {
        /// <summary>
        /// Undo/redo manager
        /// </summary>
        private IAmlUndoRedoManager _undoRedoManager;

        /// <summary>
        /// Work item
        /// </summary>
        private WorkItem _workItem;

        /// <summary>
        /// Project status manager
        /// </summary>
        internal static IProjectStatusManager ProjectStatusMng { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="workItem"></param>
        /// <param name="undoRedoManager"></param>
        public DefaultValueRootNode(IDefaultValueBackNode parentNode, WorkItem workItem, IAmlUndoRedoManager undoRedoManager)
            : base(parentNode)
        {
            _workItem = workItem;
            _undoRedoManager = undoRedoManager;
            SectionName = "DefaultValues";
            // Get with true requires the service to exist. The static value is replaced by each
            // new root and is read by every table node.
            ProjectStatusMng = _workItem.Services.Get<IProjectStatusManager>(true);
            
        }

        /// <summary>
        /// Add DefaultValues
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="defaultValue"></param>
        public void AddDefaultValue(string tableName, string fieldName, string defaultValue)
        {
            // b becomes true once an existing table with this name has taken the value, so no new
            // table is created below.
            var b = false;
            // The foreach cast assumes every child is a DefaultValueTableNode.
            foreach (DefaultValueTableNode child in Children)
            {    if (child.TableName == tableName)
                 {         foreach (DefaultValueFieldNode item in child)
                           {       if (item.FieldName == fieldName)
                                   {     child.UpdateDefaultValuesFieldNode(fieldName, defaultValue);
                                         b = true;
                                         break;   }
                           } 
                           // Example: table T holds only field A, and the call is (T, B, 0). The
                           // inner loop finds no B, so b is still false here, and B is added to T
                           // with its own undo step.
                           if (!b)
                           {      b = true;
                                  child.AddDefaultValuesFieldNode(fieldName, defaultValue);                             }
                  }
            };
            if (!b)
            {
               // No table matched, so the new node gets the table name and this node's WorkItem.
               var table = new DefaultValueTableNode(this, _undoRedoManager) { TableName = tableName, WorkItem = WorkItem };
               // The transaction groups the table add and the field add so that one undo removes
               // both.
               _undoRedoManager.BeginTransaction(null);
               AddDefaultValuesTableNode(table);
               table.AddDefaultValuesFieldNode(fieldName, defaultValue);
               _undoRedoManager.EndTransaction(); 
            }    
        }

        /// <summary>
        /// Adds the given table node, and records the undo.
        /// </summary>
        /// <param name="table">The table node.</param>
        private void AddDefaultValuesTableNode(IBackNode table)
        {
            // Undo is recorded before the change. Undoing calls Remove, which records Add in turn,
            // so redo works through the same pair of methods.
            _undoRedoManager.RecordUndo<DefaultValueRootNode>(node => node.RemoveDefaultValuesTableNode(table), this);
            Children.Add(table);
        }

        /// <summary>
        /// Removes the table node, and records the undo.
        /// </summary>
        /// <param name="table">The table node.</param>
        private void RemoveDefaultValuesTableNode(IBackNode table)
        {
            // Mirror of the add: undoing a removal puts the same node object back.
            _undoRedoManager.RecordUndo<DefaultValueRootNode>(node => node.AddDefaultValuesTableNode(table), this);
            Children.Remove(table);
        }

        /// <summary>
        /// IprojectData
        /// </summary>
        public override IProjectData BackNodeProjectData
        {
            get
            {
                if (NodeProjectData == null)
                {
                    NodeProjectData = new ProjectDefaultValueRootData();
                }
                var data = NodeProjectData as ProjectDefaultValueRootData;
                // The count is refreshed on every read so that it matches the current children.
                data.Count = Children.Count;
                return data;
            }
            set
            {
                NodeProjectData = value;
                var data = NodeProjectData as ProjectDefaultValueRootData;
                // A failed cast or a zero count adds nothing. Existing children are kept, and the
                // new ones are appended after them.
                if (data != null && data.Count > 0)
                {
                    for (var i = 0; i < data.Count; i++)
                    {
                        // These placeholders have no TableName yet; the table node's own
                        // project-data setter assigns it.
                        Children.Add(new DefaultValueTableNode(this, _undoRedoManager) { WorkItem = WorkItem });
                    }
                }
            }
        }
    }
}
