namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// The rows a day takes in the entry list, from Top to Bottom in pixels.
    /// </summary>
    struct VerticalRange
    {
        internal VerticalRange(int top, int height)
        {
            Top = top;
            Height = height;
        }

        internal int Top { get; }

        internal int Height { get; }

        internal int Bottom => Top + Height;

        internal bool Contains(int y) => y >= Top && y < Bottom;
    }
}
