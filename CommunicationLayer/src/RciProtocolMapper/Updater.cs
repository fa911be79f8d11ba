/*
 * Holds an updater version set once at construction, exposes it read-only through IUpdater, and
 * renders it as text.
 */
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.RciProtocolMapper
{
  /// <summary>
  /// Enthält die Version des Updaters.
  /// </summary>
  internal sealed class Updater : IUpdater
  {
    private int _version;

    internal Updater(int version) {
      _version = version;
    }

    #region IUpdater

    public int Version {
      get { return _version; }
    }

    #endregion

    public override string ToString() {
      // For version 1200 this yields "Updater (1200)".
      return "Updater (" + _version +  ")";
    }
  }
}
