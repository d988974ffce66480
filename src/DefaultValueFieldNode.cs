/*
 * Serves as a leaf of the default-value tree that holds one field name and its default.
 * BackNodeProjectData converts between these properties and a ProjectDefaultValueFieldData record,
 * so reading it pushes the properties out and assigning it pulls them in.
 */
using LANNOLOR.Amelia.ProjectNodeData.DefaultValueCommon;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.DataModule.Services
{
    public class DefaultValueFieldNode : DefaultValueBackNodeBase
    {
        public string FieldName { get; set; }

        public object DefaultValue { get; set; }


        public DefaultValueFieldNode(IDefaultValueBackNode parentNode)
            : base(parentNode)
        {
            SectionName = "Field";
        }

        public override IProjectData BackNodeProjectData
        {
            get
            {
                // The record is created on first read and rewritten from the properties on every
                // read, with the default stored as its ToString text.
                if (NodeProjectData == null)
                    NodeProjectData = new ProjectDefaultValueFieldData();

                var projectDefaultValueFieldData = (NodeProjectData as ProjectDefaultValueFieldData);
                projectDefaultValueFieldData.FieldName = FieldName;
                projectDefaultValueFieldData.DefaultValue = DefaultValue.ToString();

                return projectDefaultValueFieldData;
            }
            set
            {
                NodeProjectData = value;
                var projectDefaultValueFieldData = (NodeProjectData as ProjectDefaultValueFieldData);
                // A value of any other type is still stored as the node data but leaves both
                // properties untouched.
                if (projectDefaultValueFieldData != null)
                {
                    FieldName = projectDefaultValueFieldData.FieldName;
                    DefaultValue = projectDefaultValueFieldData.DefaultValue;
                }
            }
        }
    }

}
