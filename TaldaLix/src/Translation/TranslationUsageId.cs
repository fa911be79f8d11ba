/*
 * Defines four translation usage categories, each with an explicit integer value.
 */
namespace TaldaLix.Translation
{
    public enum TranslationUsageId
    {
        /// <summary>
        /// Zero, so an uninitialized value of this enum means UsedByPC.
        /// </summary>
        UsedByPC = 0,
        UsedByAll = 1,
        UsedByDevice = 2,
        UsedByApp = 3
    }
}
