/*
 * Whether an item is read, written or both, numbered 0 to 2.
 */
namespace ExchangeData.TLV
{
    public enum AccessKind
    {
        ReadOnly,
        WriteOnly,
        ReadAndWrite
    }
}
