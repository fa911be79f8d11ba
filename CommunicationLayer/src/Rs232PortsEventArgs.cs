/*
 * Gives event handlers a list of available RS-232 port names. The list passed in is exposed as is,
 * so changes made later are visible to every holder.
 */
using System;
using System.Collections.Generic;

namespace CommunicationLayer
{
    public class Rs232PortsEventArgs : EventArgs
    {
        private readonly List<string> _availableRs232Ports;

        public Rs232PortsEventArgs(List<string> availableRs232Ports)
        {
            _availableRs232Ports = availableRs232Ports;
        }

        public List<string> AvailableRs232Ports
        {
            get { return _availableRs232Ports; }
        }
    }
}
