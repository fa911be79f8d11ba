namespace DorneMex
{
    /// <summary>
    /// Select marks the current selection only; the two error kinds stay marked in HexView
    /// until it is rebuilt.
    /// </summary>
    public enum HexViewMarkType
    {
        Select,
        ErrorInElement,
        ErrorInLength
    }
}
