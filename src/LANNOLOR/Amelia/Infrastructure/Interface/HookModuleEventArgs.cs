using System;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// Arguments of the HookModuleToProjectRoot topic: the shell hands every module the root node
    /// of the project tree so the module can hang its own nodes and project data on it.
    /// </summary>
    public class HookModuleEventArgs : EventArgs
    {
        public HookModuleEventArgs(IRootBackNode rootBackNode)
        {
            RootBackNode = rootBackNode;
        }

        public IRootBackNode RootBackNode { get; private set; }
    }
}
