using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace TaldaLix
{
    /// <summary>
    /// Helpers that the parts share: raising events, byte arrays and hex text, bits, retries.
    /// </summary>
    public static partial class ExtensionMethods
    {
        public static void Raise<T>(this EventHandler<T> handler, object sender, T e)
        {
            handler?.Invoke(sender, e);
        }

        public static void Raise(this EventHandler handler, object sender, EventArgs e)
        {
            handler?.Invoke(sender, e);
        }

        public static byte[] GetRange(this byte[] source, int index, int count)
        {
            var range = new byte[count];
            Array.Copy(source, index, range, 0, count);
            return range;
        }

        public static byte[] Combine(this byte[] first, params byte[][] others)
        {
            return others.Aggregate((IEnumerable<byte>)first ?? new byte[0], (current, next) => current.Concat(next ?? new byte[0])).ToArray();
        }

        public static IEnumerable<byte[]> Split(this byte[] source, int chunkSize)
        {
            for (int index = 0; index < source.Length; index += chunkSize)
            {
                yield return source.GetRange(index, Math.Min(chunkSize, source.Length - index));
            }
        }

        public static bool ContentEqual<T>(this T[] first, T[] second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            return first != null && second != null && first.SequenceEqual(second);
        }

        /// <summary>
        /// Two hex digits a byte, upper case; with <paramref name="withSpaces"/> the bytes are parted by a blank.
        /// </summary>
        public static string ToHexString(this byte[] bytes, bool withSpaces = false)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            return string.Join(withSpaces ? " " : string.Empty, bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Reads a text of hex digit pairs ("0A1B...") as bytes.
        /// </summary>
        public static byte[] ToByteArray(this string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (int index = 0; index < bytes.Length; index++)
            {
                bytes[index] = byte.Parse(hex.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }

        public static bool GetBit(this int value, int bitNumber) => (value & (1 << bitNumber)) != 0;

        public static int SetBit(this int value, int bitNumber) => value | (1 << bitNumber);

        public static int ClearBit(this int value, int bitNumber) => value & ~(1 << bitNumber);

        public static List<string> MatchTemplateInFileNameList(string template, List<string> fileNames)
        {
            var regex = new Regex(template);
            return fileNames.Where(fileName => regex.IsMatch(fileName)).ToList();
        }

        /// <summary>
        /// Runs the action; on <typeparamref name="TException"/> it waits <paramref name="waitMilliseconds"/>
        /// and tries again, at most <paramref name="tries"/> times; the last failure is thrown.
        /// </summary>
        public static void RetryAction<TException>(Action action, int tries, int waitMilliseconds = 0) where TException : Exception
        {
            RetryAction<TException, object>(() => { action(); return null; }, tries, waitMilliseconds);
        }

        public static TResult RetryAction<TException, TResult>(Func<TResult> function, int tries, int waitMilliseconds = 0) where TException : Exception
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    return function();
                }
                catch (TException) when (attempt < tries)
                {
                    Thread.Sleep(waitMilliseconds);
                }
            }
        }

        public static void RetryAction<TException1, TException2>(Action action, int tries, int waitMilliseconds = 0) where TException1 : Exception where TException2 : Exception
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    action();
                    return;
                }
                catch (Exception ex) when ((ex is TException1 || ex is TException2) && attempt < tries)
                {
                    Thread.Sleep(waitMilliseconds);
                }
            }
        }
    }
}
