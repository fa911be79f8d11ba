using System;

namespace DorneMex
{
    /// <summary>
    /// Edges of a rectangle that PaintHelper puts into its outline.
    /// </summary>
    [Flags]
    public enum RectangleBorders
    {
        None = 0,
        Top = 1,
        Right = 2,
        Bottom = 4,
        Left = 8,
        All = Top | Right | Bottom | Left
    }
}
