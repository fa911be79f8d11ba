using ExchangeData.Enums;

namespace CommunicationLayer
{
    /// <summary>
    /// Interface that needs to be implemented by all classes showing updating status.
    /// </summary>
    public interface IUpdater
    {
        /// <summary>
        /// Provide version number of update for learn mode to check validation.
        /// </summary>
        int Version { get; }
    }
}
