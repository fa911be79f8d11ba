using System;
using System.Security.Cryptography;

namespace easySET.UserManagement
{
    /// <summary>
    /// Salted PBKDF2 password hashes. A hash is stored as "iterations:salt:hash", salt and hash in
    /// Base64, so the parameters travel with it.
    /// </summary>
    public static class PasswordHash
    {
        private const int SaltByteSize = 24;
        private const int HashByteSize = 24;
        private const int Pbkdf2Iterations = 1000;

        private const int IterationIndex = 0;
        private const int SaltIndex = 1;
        private const int Pbkdf2Index = 2;

        /// <summary>
        /// Creates a salted PBKDF2 hash of the password with a new random salt.
        /// </summary>
        public static string CreateHash(string password)
        {
            byte[] salt = new byte[SaltByteSize];
            using (var csprng = new RNGCryptoServiceProvider())
            {
                csprng.GetBytes(salt);
            }

            byte[] hash = Pbkdf2(password, salt, Pbkdf2Iterations, HashByteSize);
            return Pbkdf2Iterations + ":" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(hash);
        }

        /// <summary>
        /// True when the password gives the stored hash. A hash that is not in the stored form
        /// never validates.
        /// </summary>
        public static bool ValidatePassword(string password, string correctHash)
        {
            if (password == null || string.IsNullOrEmpty(correctHash))
            {
                return false;
            }

            string[] split = correctHash.Split(':');
            int iterations;
            if (split.Length != 3 || !int.TryParse(split[IterationIndex], out iterations) || iterations <= 0)
            {
                return false;
            }

            try
            {
                byte[] salt = Convert.FromBase64String(split[SaltIndex]);
                byte[] hash = Convert.FromBase64String(split[Pbkdf2Index]);
                byte[] testHash = Pbkdf2(password, salt, iterations, hash.Length);
                return SlowEquals(hash, testHash);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares in a time that does not depend on where the arrays differ.
        /// </summary>
        private static bool SlowEquals(byte[] a, byte[] b)
        {
            uint diff = (uint)a.Length ^ (uint)b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= (uint)(a[i] ^ b[i]);
            }
            return diff == 0;
        }

        private static byte[] Pbkdf2(string password, byte[] salt, int iterations, int outputBytes)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
            {
                return pbkdf2.GetBytes(outputBytes);
            }
        }
    }
}
