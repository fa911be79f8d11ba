/*
 * Weekdays numbered like System.DayOfWeek: Sonntag is 0, and Montag to Samstag are 1 to 6.
 */
namespace ExchangeData.Enums
{
    public enum Day
    {
        Montag = 1,
        Dienstag = 2,
        Mittwoch = 3,
        Donnerstag = 4,
        Freitag = 5,
        Samstag = 6,
        Sonntag = 0
    }
}
