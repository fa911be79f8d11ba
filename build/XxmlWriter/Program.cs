using System.IO;
using TaldaLix;

namespace XxmlWriter
{
    /// <summary>
    /// Build step: writes each plain data file given (Name.xml) as Name.xxml into the target folder,
    /// encrypted with the program's own <see cref="Crypto"/>, as the program reads it.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            for (int index = 1; index < args.Length; index++)
            {
                string target = Path.Combine(args[0], Path.GetFileNameWithoutExtension(args[index]) + ".xxml");
                File.WriteAllBytes(target, Crypto.EncryptBytes(File.ReadAllBytes(args[index])));
            }
        }
    }
}
