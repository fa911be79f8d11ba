/*
 * Splits a raw byte buffer into a tree of named elements, one block at a time: InterpretElementAt
 * reads a 16-bit tag at the given index and hands off to one of four builders chosen by that tag.
 * Each builder moves a cursor forward over fixed-size fields or a declared length and creates a
 * BaseStructuredElement for each field. It then creates the enclosing block, whose size is only
 * known once the cursor stops, and attaches the fields to it as children. The ElementType enum
 * supplies both the numeric tag values matched during dispatch and, through ToString, the name
 * given to every element.
 */
using System;
using System.Collections.Generic;

namespace Storage.Breathing
{
  public class CswFileDescription : BaseFileDescription
  {
    /// <summary>
    /// Tag members have explicit values (100, 108, 368, 700), and the members after them count up
    /// from those values. Inserting or reordering members between FileIdentificationTag and
    /// BackupTherapyDataTag, or between PDBDataTag and EZMDataTag, therefore changes the numbers
    /// matched against file data. The other members are used only for their names; their implicit
    /// numbers, for example DeviceIdentificationLength = 113, have no case in the switch.
    /// </summary>
    private enum ElementType
    {
      BackupTherapyData,
      BackupTherapyDataBlock,
      BackupTherapyDataLength,
      BlockCheckSumBlock,
      Checksum,
      DeviceIdentificationBlock,
      DeviceParameterBlock,
      FileIdentificationTag             = 108,
      DeviceIdentificationTag,
      DeviceParameterTag,
      TherapyDataTag,
      BackupTherapyDataTag,
      DeviceIdentificationLength,
      DeviceName,
      DeviceSWVersion,
      DeviceDataLength,
      DeviceParameter,
      EZMData,
      EZMDataBlock,
      EZMDataLength,
      PDBDataTag                        = 368,
      SpO2DataTag,
      EZMDataTag,
      FileChecksumBlock,
      FileIdentificationBlock,
      FileIdentificationLength,
      PatientDataBlock,
      PatientDataLength,
      PatientData,
      PDBData,
      PDBDataBlock,
      PDBDataLength,
      SerialNumber,
      Source,
      SpO2Data,
      SpO2DataBlock,
      SpO2DataLength,
      TherapyData,
      TherapyDataBlock,
      TherapyDataLength,
      TypeOfDevice,
      Unknown,
      VersionNumberOfFile,
      VersionOfPCSoftware,
      VersionOfRCIProtocol,
      FileChecksumTag = 0x2bc,
      BlockCheckSumTag,
      PatientDataTag  = 0x64
    }
    
    #region --- constructors ---

    public CswFileDescription()
    : base("Trend 2 Familie")
    {
    }

    #endregion

    #region --- interpreting files ---

    /// <summary>
    /// Needs more than two bytes from index onwards, otherwise it throws. The tag is read by
    /// BitConverter in the platform byte order, so on little-endian hardware the bytes 6C 00 give
    /// 108 and select the file identification block. Any value without a case, including the
    /// implicit numbers of non-tag members, yields null rather than an element.
    /// </summary>
    protected override BaseStructuredElement InterpretElementAt(byte[] rawData, int index, BaseStructuredElement parent)
    {
      if (index + 2 >= rawData.Length) {
        throw new ArgumentOutOfRangeException();
      }

      Int16 val = BitConverter.ToInt16(rawData, index);

      switch ((ElementType) val) {
        case ElementType.FileIdentificationTag: // 108
          return InterpretFileIdentification(rawData, index, parent);

        case ElementType.DeviceIdentificationTag: // 109
          return InterpretDeviceIdentification(rawData, index, parent);

        case ElementType.PatientDataTag: // 100
          return InterpretDefaultIdentification(ElementType.PatientDataBlock, rawData, index, parent);
        case ElementType.DeviceParameterTag: // 110
          return InterpretDefaultIdentification(ElementType.DeviceParameterBlock, rawData, index, parent);
        case ElementType.TherapyDataTag: // 111
          return InterpretDefaultIdentification(ElementType.TherapyDataBlock, rawData, index, parent);
        case ElementType.BackupTherapyDataTag: // 112
          return InterpretDefaultIdentification(ElementType.BackupTherapyDataBlock, rawData, index, parent);
        case ElementType.PDBDataTag: // 368
          return InterpretDefaultIdentification(ElementType.PDBDataBlock, rawData, index, parent);
        case ElementType.SpO2DataTag: // 369
          return InterpretDefaultIdentification(ElementType.SpO2DataBlock, rawData, index, parent);
        case ElementType.EZMDataTag: // 370
          return InterpretDefaultIdentification(ElementType.EZMDataBlock, rawData, index, parent);

        case ElementType.FileChecksumTag: // 700
          return InterpretChecksumIdentification(ElementType.FileChecksumBlock, rawData, index, parent);
        case ElementType.BlockCheckSumTag: // 701
          return InterpretChecksumIdentification(ElementType.BlockCheckSumBlock, rawData, index, parent);
      }

      return null;
    }

    /// <summary>
    /// After the 2-byte tag and 4-byte length come version 3, device type 1, source 1, PC software
    /// 4 and RCI protocol 2 bytes, 11 in all. nrBytes adds each field's size whether or not the
    /// field was taken, so a field is kept only while the running total fits the declared length;
    /// once one field is dropped, every later one is too. Declared bytes beyond the 11 become one
    /// Unknown child. Example: length 11 gives all five fields and a 17-byte block, length 15 adds
    /// a 4-byte Unknown for a 21-byte block, and length 4 keeps version and device type for a
    /// 10-byte block.
    /// </summary>
    private BaseStructuredElement InterpretFileIdentification(byte[] data, int startIndex, BaseStructuredElement parent)
    {
      int               curIndex = startIndex;
      int               nrBytes = 0, fieldLength = 0;
      List<BaseStructuredElement> elements = new List<BaseStructuredElement>();

      // Tag
      fieldLength = 2;
      elements.Add(new BaseStructuredElement(ElementType.FileIdentificationTag.ToString(), data, curIndex, fieldLength, parent));
      curIndex += fieldLength;

      // Length
      fieldLength = 4;
      elements.Add(new BaseStructuredElement(ElementType.FileIdentificationLength.ToString(), data, curIndex, fieldLength, parent));
      // BitConverter.ToInt32 throws if fewer than four bytes remain. A zero or negative length
      // keeps none of the fields and leaves a 6-byte block.
      Int32 length = BitConverter.ToInt32(data, curIndex);
      curIndex += fieldLength;

      // Version
      fieldLength = 3;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.VersionNumberOfFile.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }

      // type of device
      fieldLength = 1;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.TypeOfDevice.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }

      // Source
      fieldLength = 1;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.Source.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }
      
      // SW version
      fieldLength = 4;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.VersionOfPCSoftware.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }

      // RCI Protocol
      fieldLength = 2;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.VersionOfRCIProtocol.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }

      if (nrBytes < length)
      {
        elements.Add(new BaseStructuredElement(ElementType.Unknown.ToString(), data, curIndex, length - nrBytes, parent));
        curIndex += (length - nrBytes);
      }
      
      // The block is built last because its size is the cursor's distance from startIndex, which
      // covers the tag, the length and every child taken above.
      BaseStructuredElement result = new BaseStructuredElement(ElementType.FileIdentificationBlock.ToString(), data, startIndex, curIndex - startIndex, parent);
      for (int i = 0; i < elements.Count; i++)
      {
        result.AddChild(elements[i]);
      }

      return result;
    }

    /// <summary>
    /// Uses the same scheme as the file identification block, with three fields: device name 29,
    /// software version 3 and serial number 32 bytes, 64 in all. Example: length 64 gives a 70-byte
    /// block with all three fields, length 70 adds a 6-byte Unknown for a 76-byte block, and length
    /// 32 keeps name and version for a 38-byte block.
    /// </summary>
    private BaseStructuredElement InterpretDeviceIdentification(byte[] data, int startIndex, BaseStructuredElement parent)
    {
      int               curIndex = startIndex;
      int               nrBytes = 0, fieldLength = 0;
      List<BaseStructuredElement> elements = new List<BaseStructuredElement>();

      // Tag
      fieldLength = 2;
      elements.Add(new BaseStructuredElement(ElementType.DeviceIdentificationTag.ToString(), data, curIndex, fieldLength, parent));
      curIndex += fieldLength;

      // Length
      fieldLength = 4;
      elements.Add(new BaseStructuredElement(ElementType.DeviceIdentificationLength.ToString(), data, curIndex, fieldLength, parent));
      Int32 length = BitConverter.ToInt32(data, curIndex);
      curIndex += fieldLength;

      // Device Name
      fieldLength = 29;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.DeviceName.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }

      // SW version
      fieldLength = 3;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.DeviceSWVersion.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }
      
      // Serial Number
      fieldLength = 32;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(ElementType.SerialNumber.ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }

      if (nrBytes < length)
      {
        elements.Add(new BaseStructuredElement(ElementType.Unknown.ToString(), data, curIndex, length - nrBytes, parent));
        curIndex += (length - nrBytes);
      }
      
      BaseStructuredElement result = new BaseStructuredElement(ElementType.DeviceIdentificationBlock.ToString(), data, startIndex, curIndex - startIndex, parent);
      for (int i = 0; i < elements.Count; i++)
      {
        result.AddChild(elements[i]);
      }

      return result;
    }

    /// <summary>
    /// Handles every block whose body is one opaque run of bytes. After the 2-byte tag and 4-byte
    /// length comes a single data child of exactly the declared length, so the block spans 6 +
    /// length bytes, for example 26 bytes for a length of 20. The blockType argument names the
    /// returned block.
    /// </summary>
    private BaseStructuredElement InterpretDefaultIdentification(ElementType blockType, byte[] data,
                                                                 int startIndex, BaseStructuredElement parent)
    {
      int                         curIndex      = startIndex;
      int                         nrBytes       = 0, fieldLength = 0;
      ElementType[]               tags          = new ElementType[3];
      List<BaseStructuredElement> elements      = new List<BaseStructuredElement>();

      if (blockType == ElementType.PatientDataBlock)
      {
        tags[0] = ElementType.PatientDataTag;
        tags[1] = ElementType.PatientDataLength;
        tags[2] = ElementType.PatientData;
      }

      // Tag
      fieldLength = 2;
      elements.Add(new BaseStructuredElement(tags[0].ToString(), data, curIndex, fieldLength, parent));
      curIndex += fieldLength;

      // Length
      fieldLength = 4;
      elements.Add(new BaseStructuredElement(tags[1].ToString(), data, curIndex, fieldLength, parent));
      Int32 length = BitConverter.ToInt32(data, curIndex);
      curIndex += fieldLength;

      // DATA
      fieldLength = length;
      nrBytes += fieldLength;
      if (nrBytes <= length) {
        elements.Add(new BaseStructuredElement(tags[2].ToString(), data, curIndex, fieldLength, parent));
        curIndex += fieldLength;
      }

      if (nrBytes < length)
      {
        elements.Add(new BaseStructuredElement(ElementType.Unknown.ToString(), data, curIndex, length - nrBytes, parent));
        curIndex += (length - nrBytes);
      }
      
      BaseStructuredElement result = new BaseStructuredElement(blockType.ToString(), data, startIndex, curIndex - startIndex, parent);
      for (int i = 0; i < elements.Count; i++)
      {
        result.AddChild(elements[i]);
      }

      return result;
    }

    /// <summary>
    /// Checksum blocks have no length field, so a 2-byte tag and a 4-byte checksum make a fixed
    /// 6-byte block. The switch turns the block type back into its tag member to name the first
    /// child. Any block type other than the two checksum blocks throws ArgumentOutOfRangeException.
    /// </summary>
    private BaseStructuredElement InterpretChecksumIdentification(ElementType blockType, byte[] data, int startIndex, BaseStructuredElement parent)
    {
      int               curIndex = startIndex;
      int               fieldLength = 0;
      List<BaseStructuredElement> elements = new List<BaseStructuredElement>();

      ElementType tagArg;
      switch (blockType)
      {
        case ElementType.BlockCheckSumBlock:
          tagArg = ElementType.BlockCheckSumTag;
          break;
        case ElementType.FileChecksumBlock:
          tagArg = ElementType.FileChecksumTag;
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(blockType));
      }

      // Tag
      fieldLength = 2;
      elements.Add(new BaseStructuredElement(tagArg.ToString(), data, curIndex, fieldLength, parent));
      curIndex += fieldLength;

      // Checksum
      fieldLength = 4;
      // Only the checksum's position is recorded; no value is read or compared here.
      elements.Add(new BaseStructuredElement(ElementType.Checksum.ToString(), data, curIndex, fieldLength, parent));
      curIndex += fieldLength;
      
      BaseStructuredElement result = new BaseStructuredElement(blockType.ToString(), data, startIndex, curIndex - startIndex, parent);
      for (int i = 0; i < elements.Count; i++)
      {
        result.AddChild(elements[i]);
      }

      return result;
    }
    #endregion
  }
}
