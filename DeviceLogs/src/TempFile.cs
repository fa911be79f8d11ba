using DeviceLogs.Facilities;

namespace DeviceLogs
{
    /// <summary>
    /// A file of its own in the temp folder of <see cref="TempFileFunctions"/>, created with the
    /// object.
    /// </summary>
    public class TempFile
    {
        public TempFile()
        {
            Path = TempFileFunctions.CreateTempFile();
        }

        public string Path { get; }
    }
}
