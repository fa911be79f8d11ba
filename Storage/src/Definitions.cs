/*
 * Holds string constants shared across storage code: a common file description, a temp folder
 * name, fixed names for the individual TLV files, and file extensions.
 */
namespace Storage
{
  public static class Definitions
  {
    public const string CommonFileDescription = "Quateno Files";
    public const string TempFolderName = "Temp";


    public const string TlvDeviceIdName = "DEVICE._ID";

    public const string TlvParameterFileName = "PARAM.CFG";

    public const string TlvParameterCounterFileName = "COUNT.CFG";

    public const string TlvEventLogFileName = "EVENT.LOG";

    public const string TlvContiLogFileName = "CONTI.LOG";

    public const string TlvStatLogFileName = "STAT.LOG";

    public const string TlvStatPointerFileName = "LASTSTAT.LOG";

    public const string TlvTherapyComplianceFileName = "TCOMP.LOG";

    /// <summary>
    /// Extensions carry no leading dot, and each encrypted form is its unencrypted counterpart with
    /// an x in front, as in xesh and esh.
    /// </summary>
    public const string EncryptedFileExtension = "xesh";

    public const string UnencryptedFileExtension = "esh";

    public const string EncryptedArchiveFileExtension = "xash";
    public const string UnencryptedArchiveFileExtension = "ash";

    public const string EncryptedPresetFileExtension = "xpsh";
    public const string UnencryptedPresetFileExtension = "psh";

    public const string EncryptedPatientData = "PatientData.xxml";
  }
}
