/*
 * German two-letter weekdays numbered like Day, Sonntag-first from So = 0, with English aliases
 * sharing each value.
 */
namespace ExchangeData.Enums
{
    public enum ShortDay
    {
        Mo = 1,
        Di = 2,
        Mi = 3,
        Do = 4,
        Fr = 5,
        Sa = 6,
        So = 0,
        // Other names of the members above
        Friday = Fr,
        Monday = Mo,
        Saturday = Sa,
        Sunday = So,
        Thursday = Do,
        Tuesday = Di,
        Wednesday = Mi
    }
}
