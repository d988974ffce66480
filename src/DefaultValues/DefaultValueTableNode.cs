using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.DefaultValueCommon;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.DataModule.Services.DefaultValues
{
    /// <summary>
    /// Tree node holding the default values of one table
    /// </summary>
    public class DefaultValueTableNode : DefaultValueBackNodeBase
    {
        /// <summary>
        /// Table
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// Undo/redo manager
        /// </summary>
        private IAmlUndoRedoManager _undoRedoManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="undoRedoManager"></param>
        public DefaultValueTableNode(IDefaultValueBackNode parentNode, IAmlUndoRedoManager undoRedoManager)
            : base(parentNode)
        {
            _undoRedoManager = undoRedoManager;
            SectionName = "Table";
        }

        /// <summary>
        /// Refresh UI
        /// </summary>
        private void UpdateDefaultValueUI()
        {
            if (WorkItem != null)
            {
                // Fired only when a WorkItem is set, in global scope.
                WorkItem.EventTopics["UpdateDefaultValue"].Fire(this, new System.EventArgs(), null, PublicationScope.Global);
            }
        }

        /// <summary>
        /// Adds a default value node for the given field, and records the undo.
        /// </summary>
        /// <param name="fieldName">The field name.</param>
        /// <param name="defaultValue">The default value.</param>
        public void AddDefaultValuesFieldNode(string fieldName, string defaultValue)
        {
            // The undo step removes by field name, so undoing an add removes the first field node
            // with that name.
            _undoRedoManager.RecordUndo<DefaultValueTableNode>(node => node.RemoveDefaultValuesFieldNode(fieldName, defaultValue), this);
            var table = new DefaultValueFieldNode(this) { FieldName = fieldName, DefaultValue = defaultValue };
            Children.Add(table);
            UpdateDefaultValueUI();
            // Relies on a DefaultValueRootNode having set the static status manager.
            DefaultValueRootNode.ProjectStatusMng.SetModified(true);
        }

        /// <summary>
        /// Removes the default value node of the given field, and records the undo.
        /// </summary>
        /// <param name="fieldName">The field name.</param>
        /// <param name="defaultValue">The default value.</param>
        public void RemoveDefaultValuesFieldNode(string fieldName, string defaultValue)
        {
            _undoRedoManager.RecordUndo<DefaultValueTableNode>(node => node.AddDefaultValuesFieldNode(fieldName, defaultValue), this);
            // First throws InvalidOperationException when no field has this name; only the first
            // match is removed.
            var table = Children.OfType<DefaultValueFieldNode>().First(child => child.FieldName == fieldName);
            Children.Remove(table);
            UpdateDefaultValueUI();
            DefaultValueRootNode.ProjectStatusMng.SetModified(true);
        }

        /// <summary>
        /// Update the DefaultValues.
        /// </summary>
        /// <param name="fieldName">fieldName.</param>
        /// <param name="defaultValue">defaultValue</param>
        public void UpdateDefaultValuesFieldNode(string fieldName, string defaultValue)
        {
            var table = Children.OfType<DefaultValueFieldNode>().First(child => child.FieldName == fieldName);
            // The old value is recorded as undo state; undoing calls this method with it, which
            // records the current value in turn. Example: "0" updated to "5" records "0"; undo
            // restores "0" and records "5" for redo.
            _undoRedoManager.RecordUndo<string>(pastLocation => UpdateDefaultValuesFieldNode(fieldName, pastLocation), (string)table.DefaultValue);
            table.DefaultValue = defaultValue;
            UpdateDefaultValueUI();
            DefaultValueRootNode.ProjectStatusMng.SetModified(true);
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
                    NodeProjectData = new ProjectDefaultValueTableData();
                }
                var data = NodeProjectData as ProjectDefaultValueTableData;
                // Count and TableName are refreshed on each read so saved data matches the node.
                data.Count = Children.Count;
                data.TableName = TableName;
                return data;
            }
            set
            {
                NodeProjectData = value;
                var data = NodeProjectData as ProjectDefaultValueTableData;
                if (data != null)
                {
                    // Only the table name comes from data; the Count field nodes are added empty.
                    TableName = data.TableName;
                    if (data.Count > 0)
                    {
                        for (var i = 0; i < data.Count; i++)
                        {
                            Children.Add(new DefaultValueFieldNode(this));
                        }
                    }
                }
            }
        }
    }
}
