/*
 * Shows a date or time parameter as a row whose PC and device values keep ticking like a clock.
 * The constructor formats the given times once for the base row. When a reference value is
 * present, it records the current system time and starts a 250 ms timer. On each tick, the time
 * elapsed since then is added to the reference, PC and device times, which are reformatted into
 * PcValue and DeviceValue. Dispose stops the timer.
 */
using System;
using System.Timers;
using ExchangeData.Enums;
using easySET.LookupTablesXml;
using Timer = System.Timers.Timer;

namespace easySET.Views.ParameterChangedView
{
    class ChangedParaClockInfo : ChangedParaInfo, IDisposable
    {
        Timer _timer;
        DateTime? _value;
        DateTime _valueSystemTimeStamp;
        DateTime? _userDateTime;
        DateTime _userValueSystemTimeStamp;
        DateTime? _deviceDateTime;
        DateTime _deviceValueSystemTimeStamp;
        private ParameterStyle _styleName;

        /// <summary>
        /// For each side, the side's own time is shown if present, otherwise the reference value;
        /// if both are null, "--" is shown.
        /// </summary>
        public ChangedParaClockInfo(DataName dataName, DateTime? value, DateTime? pcValue, bool pcChanged, DateTime? deviceValue, bool deviceChanged, ParameterStyle styleName = ParameterStyle.Default)
            : base(GetNameOf(dataName, styleName), GetValueStringOf(value, pcValue, styleName), pcChanged, GetValueStringOf(value, deviceValue, styleName), deviceChanged, false, false)
        {
            _value = value;
            _userDateTime = pcValue;
            _deviceDateTime = deviceValue;
            _styleName = styleName;

            // Start a timer to keep the clock running if a value is given
            if (_value.HasValue)
            {
                // The timestamps must be set before the timer starts, because every tick measures
                // the elapsed time from them.
                ResetValueTimeStamps();
                // Ticking four times a second keeps a displayed seconds value less than a quarter
                // second behind real time.
                _timer = new Timer(250.0);
                _timer.Elapsed += OnTimer_Elapsed;
                _timer.Start();
            }
        }

        /// <summary>
        /// Example: value null and defaultValue 10:00:00 gives the formatted 10:00:00.
        /// </summary>
        public static string GetValueStringOf(DateTime? defaultValue, DateTime? value, ParameterStyle styleName = ParameterStyle.Default)
        {
            if (value.HasValue)
            {
                return GetDateTimeValueString(new DateTime?(value.Value), styleName);
            }
            else
            {
                return GetDateTimeValueString(defaultValue, styleName);
            }
        }

        public static string GetDateTimeValueString(DateTime? curDateTime, ParameterStyle styleName)
        {
            if (curDateTime.HasValue)
            {
                // The format methods follow the current culture, so the same time can read
                // differently on other machines.
                switch (styleName)
                {
                    case ParameterStyle.Date:
                        return curDateTime.Value.ToShortDateString();
                    case ParameterStyle.Time:
                        return curDateTime.Value.ToLongTimeString();
                    case ParameterStyle.TimeWithoutSecond:
                        return curDateTime.Value.ToShortTimeString();
                    default:
                        return curDateTime.Value.ToString();
                }
            }
            else
                return "--";
        }

        static string GetNameOf(DataName dataName, ParameterStyle styleName = ParameterStyle.Default)
        {
            // A non-default style takes its label from the style's translation instead of the data
            // name's.
            return (styleName == ParameterStyle.Default)
                ? TranslationMapping.GetTranslation(dataName)
                : TranslationMapping.GetTranslation(styleName);
        }

        /// <summary>
        /// Stops the running clock; the view that shows the row calls this when it is disposed.
        /// </summary>
        public void Dispose()
        {
            // The timer is null when no reference value was given, so there is nothing to stop.
            _timer?.Dispose();
        }

        void ResetValueTimeStamps()
        {
            _valueSystemTimeStamp = DateTime.Now;
            _userValueSystemTimeStamp = DateTime.Now;
            _deviceValueSystemTimeStamp = DateTime.Now;
        }

        void OnTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DateTime? userOutputDt = null;
            DateTime? deviceOutputDt = null;
            // Example: a reference of 12:00:00 read 2 s after construction gives 12:00:02.
            var deltaTime = DateTime.Now.Subtract(_valueSystemTimeStamp);
            var outputActualDt = _value + deltaTime;

            if (_userDateTime != null)
            {
                deltaTime = DateTime.Now.Subtract(_userValueSystemTimeStamp);
                userOutputDt = _userDateTime.Value.Add(deltaTime);
            }

            if (_deviceDateTime != null)
            {
                deltaTime = DateTime.Now.Subtract(_deviceValueSystemTimeStamp);
                deviceOutputDt = _deviceDateTime.Value.Add(deltaTime);
            }

            // A side with no time of its own shows the running reference time instead of "--".
            PcValue = GetValueStringOf(outputActualDt, userOutputDt, _styleName);
            DeviceValue = GetValueStringOf(outputActualDt, deviceOutputDt, _styleName);
        }
    }
}
