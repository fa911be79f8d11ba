/*
 * Holds a log entry whose value is a plain integer kept together with the enum type it belongs to;
 * the constructor hands time, name and groups to the base entry.
 */
using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.Objects;
using System;
using System.Collections.Generic;

namespace DeviceLogs.Discontinuous.Entries
{
    public class EnumLogEntry : LogEntry
    {
        private Type _enumType;
        private int _value;

        internal EnumLogEntry(DateTime start, DataName name, IList<EventGroupName> groupNames, Type enumType, int value)
            : base(start, name, groupNames)
        {
            _enumType = enumType;
            _value = value;            
        }

        public int Value { get { return _value; } }
        public Type EnumType { get { return _enumType; } }
    }
}
