using System;

namespace DorneMex
{
    /// <summary>
    /// Byte range selected in a HexView: first byte and count.
    /// </summary>
    public class SelectedBytesEventArgs : EventArgs
    {
        public int Index { get; private set; }
        public int NumberOfBytes { get; private set; }

        public SelectedBytesEventArgs(int index, int numberOfBytes)
        {
            Index = index;
            NumberOfBytes = numberOfBytes;
        }
    }
}
