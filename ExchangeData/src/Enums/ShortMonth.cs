/*
 * Three-letter month names numbered 1 to 12, plus full English names as aliases, so
 * ShortMonth.March and ShortMonth.Mar are the same value 3 and compare equal.
 */
namespace ExchangeData.Enums
{
    public enum ShortMonth
    {
        Jan = 1,
        Feb = 2,
        Mar = 3,
        Apr = 4,
        May = 5,
        Jun = 6,
        Jul = 7,
        Aug = 8,
        Sep = 9,
        Oct = 10,
        Nov = 11,
        Dec = 12,
        // Other names of the members above
        April = Apr,
        August = Aug,
        December = Dec,
        February = Feb,
        January = Jan,
        July = Jul,
        June = Jun,
        March = Mar,
        November = Nov,
        October = Oct,
        September = Sep
    }
}
