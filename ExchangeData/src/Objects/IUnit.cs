using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    /// <summary>
    /// Parameter könn(t)en ihre Einheit angeben
    /// </summary>
    public interface IUnit
    {
        /// <summary>
        /// Die Einheit der Parameter, so vorhanden
        /// </summary>
        Unit? Unit { get; }
    }
}
