using System;
using System.Drawing;

namespace DorneMex
{
    /// <summary>
    /// Raised before an owner-drawn HToolTip opens; the handler sets the popup's Size.
    /// </summary>
    public class PopupEventArgs : EventArgs
    {
        public Size Size { get; set; }
    }
}
