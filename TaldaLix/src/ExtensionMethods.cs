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
        /// <summary>
        /// The text as UTF-8 bytes; GetString reads them back.
        /// </summary>
        public static byte[] GetBytes(this string text) => Encoding.UTF8.GetBytes(text);

        public static string GetString(this byte[] bytes) => Encoding.UTF8.GetString(bytes);

        /// <summary>
        /// The enum member of that name, or null when the text names none.
        /// </summary>
        public static T? ParseNullableEnum<T>(this string text) where T : struct
        {
            T value;
            return Enum.TryParse(text, out value) && Enum.IsDefined(typeof(T), value) ? value : (T?)null;
        }

        /// <summary>
        /// The same value without trailing zeros in its scale, e.g. 1.2500 gives 1.25.
        /// </summary>
        public static decimal RemoveTrailingZeros(this decimal value) => value / 1.000000000000000000000000000000000m;

        /// <summary>
        /// Index of the last key that is smaller than or equal to key; -1 if every key is larger.
        /// </summary>
        public static int FindLastKeyIndexSmallerThanOrEqualTo<TKey, TValue>(this SortedList<TKey, TValue> sortedList, TKey key)
        {
            var keys = sortedList.Keys;
            int low = 0, high = keys.Count - 1, result = -1;
            while (low <= high)
            {
                var middle = low + (high - low) / 2;
                if (sortedList.Comparer.Compare(keys[middle], key) <= 0)
                {
                    result = middle;
                    low = middle + 1;
                }
                else
                {
                    high = middle - 1;
                }
            }
            return result;
        }

        /// <summary>
        /// The bytes in chunks of chunkSize (the last one shorter), as a list.
        /// </summary>
        public static List<byte[]> Split(this byte[] source, uint chunkSize) => source.Split((int)chunkSize).ToList();

        /// <summary>
        /// Bytes from index to the end.
        /// </summary>
        public static byte[] GetRange(this byte[] source, int index) => source.GetRange(index, source.Length - index);

        /// <summary>
        /// count bytes from index, in an array of length bytes (zero-padded, or cut).
        /// </summary>
        public static byte[] GetRange(this byte[] source, int index, int count, int length)
        {
            var range = new byte[length];
            Array.Copy(source, index, range, 0, Math.Min(count, length));
            return range;
        }

        /// <summary>
        /// ASCII text in length bytes from index, up to the first zero byte.
        /// </summary>
        public static string NullTerminatedAsciiBytesToString(this byte[] bytes, int index, int length)
        {
            var text = Encoding.ASCII.GetString(bytes, index, length);
            var end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }

        /// <summary>
        /// UTF-16 (little-endian) text in length bytes from index, up to the first zero character.
        /// </summary>
        public static string NullTerminatedUnicodeBytesToString(this byte[] bytes, int index, int length)
        {
            var text = Encoding.Unicode.GetString(bytes, index, length);
            var end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }

        /// <summary>
        /// The bytes of a bit mask, least significant first, up to its highest non-zero byte.
        /// </summary>
        public static byte[] GetByteBitmask(this uint bitmask)
        {
            var bytes = BitConverter.GetBytes(bitmask).ToList();
            while (bytes.Count > 1 && bytes[bytes.Count - 1] == 0)
            {
                bytes.RemoveAt(bytes.Count - 1);
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Each byte ANDed with the mask byte at the same position (0 where the mask is shorter).
        /// </summary>
        public static byte[] OverlayANDBitmask(this byte[] bytes, byte[] bitmask) =>
            bytes.Select((b, i) => (byte)(i < bitmask.Length ? b & bitmask[i] : 0)).ToArray();

        /// <summary>
        /// Shifts a value into the field of the bit mask (by the mask's trailing zero bits).
        /// </summary>
        public static int LeftShiftValue(this int value, uint bitmask) => value << TrailingZeroBits(bitmask);

        /// <summary>
        /// Shifts a masked field down to bit 0 (by the mask's trailing zero bits).
        /// </summary>
        public static int RightShiftValue(this int value, uint bitmask) => value >> TrailingZeroBits(bitmask);

        private static int TrailingZeroBits(uint bitmask)
        {
            var shift = 0;
            while (bitmask != 0 && (bitmask & 1) == 0)
            {
                bitmask >>= 1;
                shift++;
            }
            return shift;
        }

        /// <summary>
        /// True when bit bitNumber of value is set.
        /// </summary>
        public static bool IsBitOnlySet(this int value, int bitNumber) => (value & (1 << bitNumber)) != 0;

        /// <summary>
        /// The bits of value where mask is set, the bits of the original byte elsewhere.
        /// </summary>
        public static byte SuperimposeValue(this byte original, byte value, byte mask) => (byte)((original & ~mask) | (value & mask));

        /// <summary>
        /// The low 32 bits of a long.
        /// </summary>
        public static int ToInt(this long value) => unchecked((int)value);

        /// <summary>
        /// The text of the enum member's Description attribute, else its name.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)
                .OfType<System.ComponentModel.DescriptionAttribute>().FirstOrDefault();
            return attribute != null ? attribute.Description : value.ToString();
        }

        /// <summary>
        /// True when both sequences hold the same elements the same number of times, in any order.
        /// </summary>
        public static bool ScrambledEquals<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            var counts = new Dictionary<T, int>();
            foreach (T item in first)
            {
                counts.TryGetValue(item, out int count);
                counts[item] = count + 1;
            }
            foreach (T item in second)
            {
                if (!counts.TryGetValue(item, out int count) || count == 0)
                {
                    return false;
                }
                counts[item] = count - 1;
            }
            return counts.Values.All(count => count == 0);
        }

        public static bool GetBit(this short value, int bitNumber) => (value & (1 << bitNumber)) != 0;

        /// <summary>
        /// Returns target with bit targetBitNumber set to bit sourceBitNumber of value.
        /// </summary>
        public static byte CopyBit(this byte value, int sourceBitNumber, byte target, int targetBitNumber) =>
            (byte)((value & (1 << sourceBitNumber)) != 0 ? target | (1 << targetBitNumber) : target & ~(1 << targetBitNumber));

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
        /// A hash of the bytes' content, matching <see cref="ContentEqual{T}"/>: equal contents hash alike, null gives 0.
        /// </summary>
        public static int ContentHash(this byte[] bytes)
        {
            int hash = 0;
            if (bytes != null)
            {
                foreach (byte b in bytes)
                {
                    hash = unchecked(hash * 31 + b);
                }
            }
            return hash;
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
