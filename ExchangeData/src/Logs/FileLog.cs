/*
 * Treats a log as identified only by its LogType: ToString, Equals, GetHashCode and the == and !=
 * operators all derive from that one value, so instances with the same LogType act as the same
 * dictionary key or set member.
 */
using System;

namespace ExchangeData.Logs
{
    public class FileLog : BaseLog
    {
        public FileLog(LogType logType) : base(logType)
        {
        }

        public override string ToString()
        {
            return LogType.ToString();
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for objects that are not FileLog, which the typed overload
            // rejects; instances of derived types still pass the cast.
            return Equals(obj as FileLog);
        }

        public bool Equals(FileLog other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Equals(other.LogType, LogType);
        }

        public override int GetHashCode()
        {
            return LogType.GetHashCode();
        }

        public static bool operator ==(FileLog left, FileLog right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(FileLog left, FileLog right)
        {
            return !Equals(left, right);
        }
    }
}
