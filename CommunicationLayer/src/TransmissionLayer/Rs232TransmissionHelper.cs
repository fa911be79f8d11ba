/*
 * Holds the RS-232 frame layout and builds outgoing frames. A frame has a three-byte header, a
 * two-byte length, a one-byte type, two-byte sender and recipient fields, an optional four-byte
 * message id, the data and a two-byte CRC. DataIndex gives where the data starts for each protocol
 * version. GetTlvRs232DataObject maps a decoded type to the matching message object.
 * CreateMessageForRs232Transmission writes the fields in layout order and adds the CRC over all
 * bytes before it.
 */
using System;
using System.Collections.Generic;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.TransmissionLayer
{
    internal static class Rs232TransmissionHelper
    {
        internal static readonly byte[] HeaderSequence = new byte[] { 0xAA, 0x55, 0xAA };
        internal const uint NumberOfResends = 3;
        internal const uint TimeoutInterval = 3000;
        internal const ushort WaitTimeAfterBusy = 1000;
        /// <summary>
        /// Each index equals the index before it plus that field's size. For example, SenderIndex 6
        /// = MessageTypeIndex 5 + 1, and RecipientIndex 8 = 6 + 2.
        /// </summary>
        internal const int StartHeaderIndex = 0;
        internal const int StartHeaderSize = 3;
        internal const int LengthIndex = 3;
        internal const int LengthSize = 2;
        internal const int MessageTypeIndex = 5;
        internal const int MessageTypeSize = 1;
        internal const int SenderIndex = 6;
        internal const int SenderSize = 2;
        internal const int RecipientIndex = 8;
        internal const int RecipientSize = 2;
        internal const int MessageIdIndex = 10;
        internal const int MessageIdSize = 4;
        internal const int ChecksumSize = 2;

        /// <summary>
        /// Without a message id the data takes the place where the id would be, at index 10.
        /// Version 1 data starts after the id, at 10 + 4 = 14. Any other version throws.
        /// </summary>
        internal static int DataIndex(ProtocolVersion protocolVersion)
        {
            switch (protocolVersion)
            {
                case ProtocolVersion.Rs232None:
                    return MessageIdIndex;
                case ProtocolVersion.V1:
                    return 14;
                default:
                    throw new ArgumentOutOfRangeException(nameof(ProtocolVersion), protocolVersion.ToString());
            }
        }

        /// <summary>
        /// A null type gives an unknown-message object, and version 0 types give the base send or
        /// receipt objects. Version 1 types require a message id and throw ArgumentNullException
        /// without one. Any other type returns null.
        /// </summary>
        internal static Rs232BaseAnswer GetTlvRs232DataObject(Rs232MessageType? rs232MessageType, TransmitterId sender, TransmitterId recipient,
            int? messageId)
        {
            Rs232BaseAnswer tlvRs232Object = null;

            if (rs232MessageType == null)
            {
                tlvRs232Object = new Rs232UnknownObject(sender, recipient);
            }
            else if (rs232MessageType == Rs232MessageType.SendProtVersion0)
            {
                tlvRs232Object = new Rs232DataSendObject(sender, recipient);
            }
            else if (rs232MessageType == Rs232MessageType.ReceiptProtVersion0)
            {
                tlvRs232Object = new Rs232ReceiptObject(sender, recipient);
            }

            if ((rs232MessageType == Rs232MessageType.SendProtVersion1) || (rs232MessageType == Rs232MessageType.ReceiptProtVersion1))
            {
                if (!messageId.HasValue)
                {
                    throw new ArgumentNullException(nameof(messageId), "Für diesen Fall darf Message-ID nicht null sein.");
                }
                if (rs232MessageType == Rs232MessageType.SendProtVersion1)
                {
                    tlvRs232Object = new Rs232DataSendV1Object(sender, recipient, messageId.Value);
                }
                else if (rs232MessageType == Rs232MessageType.ReceiptProtVersion1)
                {
                    tlvRs232Object = new Rs232ReceiptV1Object(sender, recipient, messageId.Value);
                }
            }
            return tlvRs232Object;
        }

        internal static byte[] CreateMessageForRs232Transmission(Rs232MessageType rs232MessageType, byte[] data, TransmitterId sender,
            TransmitterId receiver, int? messageId = null)
        {
            var byteToSend = new List<byte>();
            byteToSend.AddRange(HeaderSequence);

            // The length counts everything after the length field: type 1, sender 2, recipient 2,
            // optional id 4, data and CRC 2. Ten data bytes with an id give 10 + 1 + 2 + 2 + 4 + 2
            // = 21. Sums above 65535 wrap when cast.
            var lengthToSend = BitConverter.GetBytes((ushort) (data.Length + 1 + 2 + 2 + (messageId != null ? 4 : 0) + 2));
            byteToSend.AddRange(lengthToSend);

            byteToSend.Add((byte) rs232MessageType);

            // Length, sender, recipient and id use BitConverter machine byte order, while the CRC
            // is appended high byte first.
            byteToSend.AddRange(BitConverter.GetBytes((ushort) sender));
            byteToSend.AddRange(BitConverter.GetBytes((ushort) receiver));

            if (messageId != null)
            {
                byteToSend.AddRange(BitConverter.GetBytes(messageId.Value));
            }

            byteToSend.AddRange(data);

            // The CRC covers the header and the length bytes as well as the payload.
            var calculatedChecksum = Crc16Ccitt.CalculateCcittAsBytes(byteToSend);
            byteToSend.AddRange(calculatedChecksum);
            return byteToSend.ToArray();
        }
    }
}
