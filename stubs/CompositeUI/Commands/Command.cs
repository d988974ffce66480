// Stand-in for the Composite UI Application Block: named commands of a work item and their
// status (which menu items bound to them would follow).
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Commands
{
    public enum CommandStatus
    {
        Enabled,
        Disabled
    }

    public class Command
    {
        public CommandStatus Status { get; set; }
    }

    public class CommandCollection
    {
        private readonly Dictionary<string, Command> _commands = new Dictionary<string, Command>();

        /// <summary>
        /// The command with this name, created (enabled) on first use.
        /// </summary>
        public Command this[string commandName]
        {
            get
            {
                lock (_commands)
                {
                    Command command;
                    if (!_commands.TryGetValue(commandName, out command))
                    {
                        command = new Command();
                        _commands.Add(commandName, command);
                    }
                    return command;
                }
            }
        }
    }
}
