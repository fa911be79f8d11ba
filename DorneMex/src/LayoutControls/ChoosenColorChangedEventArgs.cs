/*
 * Event data that carries one colour, fixed when the args are built; handlers read it through
 * ChoosenColor.
 */
using System;
using System.Drawing;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// Colour picked in a HColorChooser.
    /// </summary>
    public class ChoosenColorChangedEventArgs : EventArgs
    {
        public Color ChoosenColor { get; private set; }

        public ChoosenColorChangedEventArgs(Color choosenColor)
        {
            ChoosenColor = choosenColor;
        }
    }
}
