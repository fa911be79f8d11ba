/*
 * Packs TLV file data into one output file: each entry becomes a record, records are joined in
 * list order, and the whole result is optionally encrypted with Crypto.EncryptBytes before
 * writing, with progress reported through SavingIsRunning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ExchangeData.EventArgs;
using TaldaLix;
using Storage.FileData.TlvFileDescriptions;

namespace Storage
{
  public static class FileSaving
  {
    public static event EventHandler<FileSavingEventArgs> SavingIsRunning;

    /// <summary>
    ///   Writes all given TLV files into one file, optionally encrypted.
    /// </summary>
    public static void SaveTlvFileData(string savingPath, List<BaseTlvFileData> tlvFiles, int progress,bool encrypt = false)
    {
      using (MemoryStream fileMemoryStream = new MemoryStream())
      {
        using (BinaryWriter binWriter = new BinaryWriter(fileMemoryStream))
        {
          // Splits the remaining percent into Count + 1 integer steps: progress 40 with 3 files
          // gives 15, reporting 55, 70, 85, 100; 50 with 2 files gives 16, ending at 98.
          var percentageDivisor = (100 - progress) / (tlvFiles.Count + 1);
          var progressInPercentage = progress;

          foreach (BaseTlvFileData tlvData in tlvFiles)
          {
            // Sum [FileNameLength, FileName, DataLength, RawData, Hash]
            binWriter.Write(CreateBinaryStream(tlvData));

            progressInPercentage += percentageDivisor;
            SavingIsRunning?.Invoke(null, new FileSavingEventArgs(true, progressInPercentage));
          }

          // encryption?
          File.WriteAllBytes(savingPath, encrypt
            ? Crypto.EncryptBytes(fileMemoryStream.ToArray())
            : fileMemoryStream.ToArray());

          progressInPercentage += percentageDivisor;
          SavingIsRunning?.Invoke(null, new FileSavingEventArgs(true, progressInPercentage));
        }
      }
    }

    /// <summary>Byte data for Saving as file</summary>
    private static byte[] CreateBinaryStream(BaseTlvFileData file)
    {
      Encoding encoding = Encoding.Default;

      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter writerBinary = new BinaryWriter(ms))
        {
          // Record layout: name byte count as a 4-byte int, name bytes, Length as 8 bytes, then
          // raw data, none prefixed.
          writerBinary.Write(encoding.GetBytes(file.Name).Length);
          writerBinary.Write(encoding.GetBytes(file.Name));
          writerBinary.Write((long)file.Length);
          writerBinary.Write(file.RawData);

          using (MD5 md5 = MD5.Create())
          {
            // Hashes every byte of this record written so far, so the 16-byte MD5 covers header
            // and data but not itself.
            byte[] hash = md5.ComputeHash(ms.ToArray());
            writerBinary.Write(hash);
          }
        }

        return ms.ToArray();
      }
    }
  }
}
