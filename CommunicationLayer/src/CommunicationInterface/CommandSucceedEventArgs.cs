using System;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// Carries whether a command succeeded; the value is fixed at construction.
    /// </summary>
    public sealed class CommandSucceedEventArgs : EventArgs
    {
        public CommandSucceedEventArgs(bool commandSucceed)
        {
            CommandSucceed = commandSucceed;
        }

        public bool CommandSucceed { get; }
    }
}
