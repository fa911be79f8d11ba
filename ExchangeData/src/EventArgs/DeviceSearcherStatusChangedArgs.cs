using System;
using ExchangeData.Enums;

namespace ExchangeData.EventArgs
{
    /// <summary>
    ///     Definiert die <see cref="DeviceSearcherStatusChangedArgs"/>, welche für die 
    ///     Geräte-Suche verwendet werden.
    /// </summary>
    public class DeviceSearcherStatusChangedArgs : System.EventArgs
    {
        #region field

        /// <summary>
        /// This holds only the new status; the previous status is not kept.
        /// </summary>
        private readonly EnumDevSearcherStatus _deviceSearcherStatus;

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="deviceSearcherStatus">Status der Geräte-Suche</param>
        public DeviceSearcherStatusChangedArgs(EnumDevSearcherStatus deviceSearcherStatus)
        {
            _deviceSearcherStatus = deviceSearcherStatus;
        }

        /// <summary>
        ///     Gibt den Status der Geräte-Suche zurück.
        /// </summary>
        public EnumDevSearcherStatus DeviceSearcherStatus => _deviceSearcherStatus;
    }
}
