// The example shell: it plays the part of the desktop program that loads the data module. It
// builds the root WorkItem, gives the services that a shell gives its modules (log, project
// status, project file), loads the module assembly, registers its [Service] classes, builds and
// loads Module, hooks the module to a project root node of its own and opens model databases.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using LANNOLOR.Amelia.DataModule.Constants;
using LANNOLOR.Amelia.DataModule.Interface.DataType;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Amelia.SysCommonModule.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Host
{
    public class Shell : ILogService, IProjectStatusManager, IProjectFileOperations
    {
        public const string ModuleAssemblyName = "LANNOLOR.Amelia.DataModule";

        private Shell()
        {
            RootWorkItem = new WorkItem();
            RootNode = new ProjectRootNode();
            Log = new List<string>();
        }

        public WorkItem RootWorkItem { get; private set; }

        /// <summary>The project's root node, under which modules hang their project data.</summary>
        public ProjectRootNode RootNode { get; private set; }

        public List<string> Log { get; private set; }

        public bool Modified { get; private set; }

        public string ProjectFilePath { get; set; }

        public ProjectRootNodeData ProjectRootNodeData { get; private set; }

        public IDataTableContainer DataTables
        {
            get { return RootWorkItem.Services.Get<IDataTableContainer>(true); }
        }

        public IAmlUndoRedoManager UndoRedoManager
        {
            get { return RootWorkItem.Services.Get<IAmlUndoRedoManager>(true); }
        }

        /// <summary>
        /// Starts the shell: services, the module (loaded by assembly name, as a shell loads the
        /// modules of its catalogue) and the hook to the project root.
        /// </summary>
        public static Shell Start()
        {
            var shell = new Shell();
            var services = shell.RootWorkItem.Services;
            services.Add<ILogService>(shell);
            services.Add<IProjectStatusManager>(shell);
            services.Add<IProjectFileOperations>(shell);

            var moduleAssembly = Assembly.Load(ModuleAssemblyName);
            services.AddServicesFromAssembly(moduleAssembly);
            foreach (var moduleType in moduleAssembly.GetTypes().Where(t => typeof(ModuleInit).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ((ModuleInit)shell.RootWorkItem.BuildNew(moduleType)).Load();
            }
            shell.Fire(EventTopicNames.HookModuleToProjectRoot, new HookModuleEventArgs(shell.RootNode));
            return shell;
        }

        public void Fire(string topic, EventArgs args)
        {
            RootWorkItem.EventTopics[topic].Fire(this, args, null, PublicationScope.Global);
        }

        /// <summary>
        /// Opens the model database that the settings name, creating it first when it is missing,
        /// hands it to the table container and activates the model.
        /// </summary>
        public BaseDataSource OpenDatabase(ProjectModuleSelectionData settings, int srid = -1, MUModelOption model = MUModelOption.CS_MIKE1D)
        {
            Fire(EventTopicNames.DataBaseChanging, new DbChangeEventArgs(settings.DBType, InvokeReason.OpenProjectFile));
            var dataSource = BaseDataSource.Create(settings);
            if (!dataSource.DbExists())
            {
                if (!dataSource.CreateDatabase())
                    throw new InvalidOperationException("The model database could not be created.");
                dataSource.OpenDatabase();
                dataSource.CreateAllTables(srid);
            }
            else if (!dataSource.OpenDatabase())
            {
                throw new InvalidOperationException("The model database could not be opened.");
            }
            ProjectRootNodeData = new ProjectRootNodeData { ModuleData = settings };
            DataTables.DataSource = dataSource;
            DataTables.SetActiveModel(model);
            Fire(EventTopicNames.DataBaseChanged, new DbChangeEventArgs(settings.DBType, InvokeReason.OpenProjectFile));
            return dataSource;
        }

        public void AddToView(string message, TraceEventType eventType)
        {
            Log.Add(eventType + ": " + message);
        }

        public void SetModified(bool modified)
        {
            Modified = modified;
        }
    }

    /// <summary>
    /// The project's root node: sub nodes in order, and the root nodes (or node dictionaries)
    /// that modules attach for the project file's readers, kept by reference as the project file
    /// writes them.
    /// </summary>
    public class ProjectRootNode : IRootBackNode
    {
        public ProjectRootNode()
        {
            SubNodes = new List<IBackNode>();
            ModuleRootNodes = new Dictionary<ProjectFileReaderEnum, object>();
        }

        public List<IBackNode> SubNodes { get; private set; }

        public Dictionary<ProjectFileReaderEnum, object> ModuleRootNodes { get; private set; }

        public void AddSubNode(IBackNode node)
        {
            SubNodes.Add(node);
        }

        public void AttachModuleRootNode(ProjectFileReaderEnum reader, ModuleRootNodeModelType modelType, object moduleRootNode)
        {
            ModuleRootNodes[reader] = moduleRootNode;
        }
    }
}
