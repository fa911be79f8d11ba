/*
 * Months are numbered 1 to 12, as in DateTime.Month, so default(EnumMonth) is 0, which names no
 * member.
 */
namespace ExchangeData.Enums
{
    public enum EnumMonth
    {
        January   = 1,
        February  = 2,
        March     = 3,
        April     = 4,
        May       = 5,
        June      = 6,
        July      = 7,
        August    = 8,
        September = 9,
        October   = 10,
        November  = 11,
        December  = 12
    }
}
