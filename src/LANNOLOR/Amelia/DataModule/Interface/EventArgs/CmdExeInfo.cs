using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Interface.EventArgs
{
    /// <summary>
    /// A command that was executed, undone or redone, with the sender that asked for it and
    /// whether that sender wants to be notified.
    /// </summary>
    public class CmdExeInfo
    {
        public CmdExeInfo(ICommand command, object sender, bool notifying)
        {
            Command = command;
            Sender = sender;
            Notifying = notifying;
        }

        public ICommand Command { get; private set; }

        public object Sender { get; private set; }

        public bool Notifying { get; private set; }
    }
}
