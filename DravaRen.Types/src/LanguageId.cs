namespace DravaRen.Types
{
    /// <summary>
    /// Enumeration of available system languages according to ISO 639-2/T.
    /// Note that the varying alternative codes (ISO 639-2/B etc.) are not supported.
    /// </summary>
    public enum LanguageId
    {
        /// <summary>
        /// These numeric values are fixed explicitly and must not be changed. Values already stored
        /// elsewhere depend on them.
        /// </summary>
        deu = 7693668,
        ell = 7105637,
        eng = 6778469,
        ita = 6386793,
        pol = 7106416,
        slk = 7040115,
        spa = 6385779,
        tur = 7501172,
        zho = 7301242,
    }
}
