/*
 * Encrypts and decrypts byte arrays and whole files with Rijndael, using the Key and Iv fields for
 * both directions. EncryptBytes and DecryptBytes each build one transform and run the data through
 * it Iterations times via Transform. Data encrypted here must therefore be decrypted with the same
 * number of passes. The file variants read the whole file into memory. They return an empty array
 * instead of throwing when the path is empty or the file does not exist.
 */
using System.IO;
using System.Security.Cryptography;

namespace TaldaLix
{
    public static class Crypto
    {
        /// <summary>
        /// Number of nested passes. Encrypt and decrypt must agree on it, because each decrypt pass
        /// undoes one encrypt pass.
        /// </summary>
        private const uint Iterations = 3;
        private static readonly byte[] Key = {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };
        private static readonly byte[] Iv = {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        public static byte[] EncryptBytes(byte[] bytes)
        {
            using (Rijndael algorithm = Rijndael.Create())
            {
                using (ICryptoTransform transform = algorithm.CreateEncryptor(Key, Iv))
                {
                    // Each pass encrypts the previous output and pads it again. With the default
                    // 16-byte block and PKCS7 padding, 10 input bytes grow to 16, then 32, then
                    // 48.
                    for (byte step = 0; step < Iterations; step++)
                    {
                        bytes = Transform(bytes, transform);
                    }
                }
            }
            return bytes;
        }

        public static byte[] EncryptFile(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                return EncryptBytes(File.ReadAllBytes(path));
            }
            return new byte[] { };
        }

        public static byte[] DecryptBytes(byte[] bytes)
        {
            using (Rijndael algorithm = Rijndael.Create())
            {
                using (ICryptoTransform transform = algorithm.CreateDecryptor(Key, Iv))
                {
                    for (byte step = 0; step < Iterations; step++)
                    {
                        bytes = Transform(bytes, transform);
                    }
                }
            }
            return bytes;
        }

        public static byte[] DecryptFile(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                return DecryptBytes(File.ReadAllBytes(path));
            }
            return new byte[] { };
        }


        private static byte[] Transform(
            System.Collections.Generic.IEnumerable<byte> bytes,
            ICryptoTransform transform)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(
                           memoryStream,
                           transform,
                           CryptoStreamMode.Write))
                {
                    foreach (byte msg in bytes)
                    {
                        cryptoStream.WriteByte(msg);
                    }
                }
                // ToArray is read only after the CryptoStream is disposed, because disposing
                // writes the final padded block; reading earlier would miss it.
                return memoryStream.ToArray();
            }
        }
    }
}
