/*
 * Reads the records of a saved device file, or single files of a card folder, into typed file
 * data. OpenTlvFileData decrypts or reads the whole file, then reads one record after another,
 * checks each record's MD5 and stops at the first folder record. It turns each record into the
 * type that matches its name and keeps only the requested kind. The card-folder getters find a
 * file by name in any letter case and return it only if its content passes the matching type's
 * check. IsTlvFileData catches any exception this raises, logs a warning and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using log4net;
using Storage.FileData.TlvFileDescriptions;
using TaldaLix;

namespace Storage
{
  /// <summary>
  ///   Reads the files of a TLV device: from a card folder, or from a saved file whose records
  ///   FileSaving (esh, psh) or TlvDirectoryProcessor (ash) wrote: [FileNameLength, FileName,
  ///   DataLength, RawData, MD5 of the record before it]. The x-forms (xesh, xpsh) are encrypted.
  /// </summary>
  public static class FileOpening
  {
    /// <summary>
    /// Warnings for unknown record names and for files that IsTlvFileData rejects go to this
    /// logger, named after the declaring type.
    /// </summary>
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>Records of the file, up to the first folder record of an archive. Throws if a
    /// record's checksum is wrong.</summary>
    public static IEnumerable<BaseTlvFileData> OpenTlvFileData(string fileName,
      BaseTlvFileData.KindOf kindOf = BaseTlvFileData.KindOf.TlvAnyFileData)
    {
      var fileInfo = new FileInfo(fileName);
      // Only the extensions that IsEncrypted lists are decrypted; any other file is read as it is
      // on disk.
      var fileBytes = IsEncrypted(fileInfo) ? Crypto.DecryptFile(fileInfo.FullName) : File.ReadAllBytes(fileInfo.FullName);
      // The same encoding is used for the reader and for turning record name bytes into the names
      // that CreateTlvFileData compares.
      var encode = Encoding.Default;
      var result = new List<BaseTlvFileData>();

      using (var reader = new BinaryReader(new MemoryStream(fileBytes), encode))
      {
        while (reader.BaseStream.Position < reader.BaseStream.Length)
        {
          // If fewer than 4 bytes are left, BitConverter.ToInt32 throws, so a file that ends
          // inside a record fails here.
          var lengthFileNameBytes = reader.ReadBytes(4);
          var fileNameBytes = reader.ReadBytes(BitConverter.ToInt32(lengthFileNameBytes, 0));
          var entryName = encode.GetString(fileNameBytes);

          // Archive folders follow the root files; their logs are read by unpacking the archive.
          if (entryName.StartsWith("Folder*"))
          {
            // The bytes after the folder record are never read, so any records there are neither
            // checked nor returned.
            break;
          }

          var lengthFileBytes = reader.ReadBytes(8);
          var fileContent = reader.ReadBytes((int)BitConverter.ToInt64(lengthFileBytes, 0));
          // 16 bytes is the size of an MD5 hash.
          var checkSum = reader.ReadBytes(16);

          // The hash covers the record's own bytes in stored order: name length, name, data length
          // and content.
          if (!VerifiChecksum(checkSum, lengthFileNameBytes.Concat(fileNameBytes).Concat(lengthFileBytes).Concat(fileContent).ToArray()))
          {
            throw new Exception(@"Checksum verification failed.");
          }

          // Records of other kinds are still read and checked, then dropped. Unknown names give
          // null and are skipped.
          var fileData = CreateTlvFileData(entryName, fileContent, fileInfo);
          if (fileData != null && IsKindOf(fileData, kindOf))
          {
            result.Add(fileData);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// SequenceEqual is also false when the lengths differ, as with a checksum cut short at the end
    /// of the file.
    /// </summary>
    public static bool VerifiChecksum(byte[] checkSum, byte[] bytesToCheck)
    {
      using (var md5 = MD5.Create())
      {
        return md5.ComputeHash(bytesToCheck).SequenceEqual(checkSum);
      }
    }

    /// <summary>True for a saved file (esh, ash, psh and their x-forms) that starts with a valid
    /// device identity record.</summary>
    public static bool IsTlvFileData(FileInfo fileInfo)
    {
      try
      {
        // This reads all records up to the first folder record, so a bad checksum or a cut-off
        // file throws and ends in the catch below.
        return fileInfo.Exists && GetTlvFileId(fileInfo) != null;
      }
      catch (Exception ex)
      {
        Log.Warn("Die Datei " + fileInfo.FullName + " ist keine gültige TLV-Datei: " + ex.Message);
        return false;
      }
    }

    public static bool IsTlvArchiveFileData(FileInfo fileInfo)
    {
      return HasExtension(fileInfo, Definitions.UnencryptedArchiveFileExtension, Definitions.EncryptedArchiveFileExtension);
    }

    public static bool IsTlvPresetData(FileInfo fileInfo)
    {
      return HasExtension(fileInfo, Definitions.UnencryptedPresetFileExtension, Definitions.EncryptedPresetFileExtension);
    }

    public static TlvDeviceIdFileData GetTlvFileId(FileInfo fileInfo)
    {
      var deviceIdFileData = OpenTlvFileData(fileInfo.FullName, BaseTlvFileData.KindOf.TlvDeviceIdFileData)
        .OfType<TlvDeviceIdFileData>().FirstOrDefault();

      // Only the first identity record is tested; if it fails IsTlvDevIdFile, the result is null
      // even if a later identity record would pass.
      return deviceIdFileData != null && TlvDeviceIdFileData.IsTlvDevIdFile(deviceIdFileData.RawData) ? deviceIdFileData : null;
    }

    /// <summary>The identity file DEVICE._ID of a card folder, or null.</summary>
    public static TlvDeviceIdFileData GetTlvFileId(string directoryPath)
    {
      var file = GetFileInFolder(directoryPath, Definitions.TlvDeviceIdName);
      if (file == null)
      {
        return null;
      }

      var bytes = File.ReadAllBytes(file.FullName);
      // FullName is the card file here, but it is the saved file when the record comes from
      // OpenTlvFileData.
      return TlvDeviceIdFileData.IsTlvDevIdFile(bytes) ? new TlvDeviceIdFileData(bytes) { FullName = file.FullName } : null;
    }

    public static TlvParameterFileData GetTlvFileParameter(FileInfo fileInfo)
    {
      return OpenTlvFileData(fileInfo.FullName, BaseTlvFileData.KindOf.TlvParameterFileData)
        .OfType<TlvParameterFileData>().FirstOrDefault();
    }

    /// <summary>The parameter file PARAM.CFG of a card folder, or null.</summary>
    public static TlvParameterFileData GetTlvFileParameter(string directoryPath)
    {
      var file = GetFileInFolder(directoryPath, Definitions.TlvParameterFileName);
      if (file == null)
      {
        return null;
      }

      var bytes = File.ReadAllBytes(file.FullName);
      // The time passed is the card file's last write time, but it is the saved file's time when
      // the record comes from CreateTlvFileData.
      return TlvParameterFileData.IsTlvParameterFile(bytes) ? new TlvParameterFileData(bytes, file.LastWriteTime) : null;
    }

    /// <summary>The counter file COUNT.CFG of a card folder, or null.</summary>
    public static TlvCounterFileData GetTlvCounterFile(string directoryPath)
    {
      var file = GetFileInFolder(directoryPath, Definitions.TlvParameterCounterFileName);
      if (file == null)
      {
        return null;
      }

      var bytes = File.ReadAllBytes(file.FullName);
      return TlvCounterFileData.IsTlvParameterCounterFile(bytes) ? new TlvCounterFileData(bytes) : null;
    }

    private static BaseTlvFileData CreateTlvFileData(string entryName, byte[] fileContent, FileInfo fileInfo)
    {
      // A string switch compares names exactly and with case, while GetFileInFolder ignores case.
      switch (entryName)
      {
        case Definitions.TlvDeviceIdName:
          return new TlvDeviceIdFileData(fileContent) { FullName = fileInfo.FullName };
        case Definitions.TlvParameterFileName:
          return new TlvParameterFileData(fileContent, fileInfo.LastWriteTime);
        case Definitions.TlvParameterCounterFileName:
          return new TlvCounterFileData(fileContent);
        case Definitions.TlvEventLogFileName:
          return new TlvEventLogsFileData(fileContent);
        case Definitions.TlvStatLogFileName:
          return new TlvStatisticFileData(fileContent);
        case Definitions.TlvTherapyComplianceFileName:
          return new TlvTherapyCompFileData(fileContent);
        default:
          Log.Warn("Unbekannter Eintrag " + entryName + " in der Datei " + fileInfo.FullName + ".");
          return null;
      }
    }

    private static bool IsKindOf(BaseTlvFileData fileData, BaseTlvFileData.KindOf kindOf)
    {
      switch (kindOf)
      {
        case BaseTlvFileData.KindOf.TlvDeviceIdFileData:
          return fileData is TlvDeviceIdFileData;
        case BaseTlvFileData.KindOf.TlvParameterFileData:
          return fileData is TlvParameterFileData;
        // TlvAnyFileData, the default, accepts every record.
        default:
          return true;
      }
    }

    private static bool IsEncrypted(FileInfo fileInfo)
    {
      return HasExtension(fileInfo, Definitions.EncryptedFileExtension, Definitions.EncryptedPresetFileExtension);
    }

    private static bool HasExtension(FileInfo fileInfo, params string[] extensions)
    {
      // FileInfo.Extension includes the leading dot; with the dot removed, "file.ABC" gives "ABC",
      // which matches a constant "abc".
      var extension = fileInfo.Extension.TrimStart('.');
      return extensions.Any(e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The file of the folder with the given name in any letter case, or null.</summary>
    private static FileInfo GetFileInFolder(string directoryPath, string fileName)
    {
      var directoryInfo = new DirectoryInfo(directoryPath);
      if (!directoryInfo.Exists)
      {
        return null;
      }

      // Only the folder itself is searched, not its subfolders. If several names differ only by
      // case, the one returned depends on the order GetFiles gives.
      return directoryInfo.GetFiles().FirstOrDefault(f => string.Equals(f.Name, fileName, StringComparison.OrdinalIgnoreCase));
    }
  }
}
