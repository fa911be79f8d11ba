/*
 * Wraps a PrintSelection list as event data and stores the passed reference, so sender and
 * handlers share the same list object.
 */
using System;
using System.Collections.Generic;

namespace easySET.Printings
{
    public sealed class PrintingSelectionEventArgs : EventArgs
    {
        public List<PrintSelection> UserSelection { get; private set; }

        public PrintingSelectionEventArgs(List<PrintSelection> userSelection)
        {
            UserSelection = userSelection;
        }
    }
}
