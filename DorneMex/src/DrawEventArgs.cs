using System;
using System.Drawing;

namespace DorneMex
{
    /// <summary>
    /// Surface and area an owner-drawn HToolTip paints into.
    /// </summary>
    public class DrawEventArgs : EventArgs
    {
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }

        public DrawEventArgs(Graphics graphics, Rectangle bounds)
        {
            Graphics = graphics;
            Bounds = bounds;
        }
    }
}
