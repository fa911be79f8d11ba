/*
 * Detects whether the device on an RS-232 connection answers at 115200 or 9600 bit/s. It sends a
 * device identity read sequence and waits for a reply through the protocol header. Negotiate saves
 * the header's SearchThisCommand and SearchThisSequence, then points them at the identity command
 * with sequence 0 while probing. It writes the saved values back on each of its return and throw
 * branches, including right before throwing CommunicationTimeOutException. SetHighSpeedBaudrate
 * switches the port between the two rates between attempts. The rate left set when Negotiate
 * returns is the one the device last answered on.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using CommunicationLayer.Connection.Rs232;
using CommunicationLayer.Exceptions;
using ExchangeData.DeviceIdentity;
using ExchangeData.Objects;
using log4net;
using TaldaLix;

namespace CommunicationLayer.ProtocolHeader
{
    internal sealed class Rci8BitBaudrateNegotiator
    {
        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly RciProtocolHeader _protocolHeader;
        private readonly Rs232Connection _baseConnection;
        /// <summary>
        /// Header search target saved by StoreSearchObjects and written back by
        /// RestoreSearchObjects, so probing does not leave the header pointed at the identity
        /// command.
        /// </summary>
        private RciCommand _lastSearchCommand;
        private int _lastSearchSequence;
        /// <summary>
        /// True until the first Negotiate call clears it; FirstRun exposes it read-only.
        /// </summary>
        private bool _firstRun = true;

        #endregion

        internal Rci8BitBaudrateNegotiator(RciProtocolHeader protocolHeader, Rs232Connection baseConnection)
        {
            _protocolHeader = protocolHeader;
            _baseConnection = baseConnection;
        }

        #region Methods

        /// <summary>
        /// Makes up to four exchanges. A reply to the plain sequence at 115200 ends it at once.
        /// Otherwise the sequence carrying the extra block is sent at 9600, and no reply there
        /// throws. After that reply the plain sequence is tried again at 115200. If that still
        /// times out, it is tried once more at 9600 after a two-second wait, which either settles
        /// on 9600 or throws.
        /// </summary>
        internal void Negotiate()
        {
            if (_firstRun)
            {
                _firstRun = false;
            }

            // Extra block appended only to the sequence sent at 9600; the default sequence carries
            // none.
            var baudrateBlock = new DataBlock { (byte)128, (byte)1 };
            var dataBlockList = new List<DataBlock> { baudrateBlock };
            var searchCommand = RciCommandFactory.GetRciCommand(CommandName.DeviceIdentityRead, ProtocolType.Rci16Bit);
            StoreSearchObjects();
            // The header's search target is replaced only after StoreSearchObjects has copied the
            // old one; in the other order RestoreSearchObjects would write back the identity
            // command instead of the previous target.
            _protocolHeader.SearchThisCommand = searchCommand;
            _protocolHeader.SearchThisSequence = 0;
            var answersList = new List<DataBlock>();
            // Chosen from the command's bit type: 129 for Rci8Bit, 65 for any other type.
            var masterByte = searchCommand.RciBitType == ProtocolType.Rci8Bit ? 129 : 65;

            // Both sequences share the command, sequence number 0 and master byte; they differ
            // only in the extra block added to specialSpeedSequence.
            var defaultSpeedSequence = new Sequence(searchCommand, 0, masterByte);
            var specialSpeedSequence = new Sequence(searchCommand, 0, masterByte);
            specialSpeedSequence.AddRange(dataBlockList);

            Log.Debug(_baseConnection.Source + ": Baudrate aushandeln.");
            SetHighSpeedBaudrate(true);
            var tempArray = defaultSpeedSequence.SequenceByteArray();
            Log.Debug(_baseConnection.Source + ": sendet Daten -> " + tempArray.ToHexString(true));
            _baseConnection.Send(tempArray);
            // The same answersList instance is passed to every attempt in this call.
            var timeoutEventArgs = _protocolHeader.CheckForSequenceAnswer(0, answersList, false); 
            if (timeoutEventArgs.Timeout)
            {
                SetHighSpeedBaudrate(false);
                tempArray = specialSpeedSequence.SequenceByteArray();
                Log.Debug(_baseConnection.Source + ": sendet Daten -> " + tempArray.ToHexString(true));
                _baseConnection.Send(tempArray);
                timeoutEventArgs = _protocolHeader.CheckForSequenceAnswer(0, answersList, false);
                if (!timeoutEventArgs.Timeout)
                {
                    // The device answered at 9600, so the plain sequence is retried at 115200 to
                    // see whether it now answers there.
                    SetHighSpeedBaudrate(true);
                    tempArray = defaultSpeedSequence.SequenceByteArray();
                    Log.Debug(_baseConnection.Source + ": sendet Daten -> " + tempArray.ToHexString(true));
                    _baseConnection.Send(tempArray);
                    timeoutEventArgs = _protocolHeader.CheckForSequenceAnswer(0, answersList, false);
                    if (timeoutEventArgs.Timeout)
                    {
                        SetHighSpeedBaudrate(false);
                        // Blocks the calling thread for two seconds at 9600 before the last
                        // attempt.
                        Thread.Sleep(2000);
                        tempArray = defaultSpeedSequence.SequenceByteArray();
                        Log.Debug(_baseConnection.Source + ": sendet Daten -> " + tempArray.ToHexString(true));
                        _baseConnection.Send(tempArray);
                        timeoutEventArgs = _protocolHeader.CheckForSequenceAnswer(0, answersList, false);
                        if (!timeoutEventArgs.Timeout)
                        {
                            Log.Debug(_baseConnection.Source + ": Gerät unterstützt 9600 bit/s.");
                            // The port stays at 9600 after this return.
                            RestoreSearchObjects();
                        }
                        else
                        {
                            Log.Debug(_baseConnection.Source + ": Gerät antwortet auf einmal nicht mehr!");
                            RestoreSearchObjects();
                            throw new CommunicationTimeOutException();
                        }
                    }
                    else
                    {
                        Log.Debug(_baseConnection.Source + ": Gerät unterstützt 115200 bit/s.");
                        RestoreSearchObjects();
                    }
                }
                else
                {
                    Log.Debug(_baseConnection.Source + ": Gerät antwortet nicht!");
                    RestoreSearchObjects();
                    throw new CommunicationTimeOutException();
                }
            }
            else
            {
                Log.Debug(_baseConnection.Source + ": Gerät unterstützt 115200 bit/s.");
                RestoreSearchObjects();
            }
        }

        /// <summary>
        /// true selects 115200 and false selects 9600; the rate stays set until the next call.
        /// </summary>
        private void SetHighSpeedBaudrate(bool fast)
        {
            if (fast)
            {
                _baseConnection.SetBaudrate115200();
            }
            else
            {
                _baseConnection.SetBaudrate9600();
            }
        }

        private void StoreSearchObjects()
        {
            _lastSearchCommand = _protocolHeader.SearchThisCommand;
            _lastSearchSequence = _protocolHeader.SearchThisSequence;
        }

        private void RestoreSearchObjects()
        {
            _protocolHeader.SearchThisCommand = _lastSearchCommand;
            _protocolHeader.SearchThisSequence = _lastSearchSequence;
        }

        #endregion

        #region Properties
        
        /// <summary>
        ///     Gets a value indicating whether negotiator was used first after opening the connection.
        /// </summary>
        /// <value>
        ///     <c>true</c> if the negotiation process should be used for the first time; otherwise, <c>false</c>.
        /// </value>
        internal bool FirstRun
        {
            get { return _firstRun; }
        }

        #endregion
    }
}
