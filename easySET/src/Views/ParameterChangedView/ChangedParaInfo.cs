using System;

namespace easySET.Views.ParameterChangedView
{
    /// <summary>
    /// One row of the compare view: a parameter name with its PC and device value texts and which
    /// side changed it. The bool values tell whether a flag parameter is set on that side.
    /// </summary>
    public class ChangedParaInfo
    {
        private string _pcValue;
        private string _deviceValue;

        /// <summary>
        /// Raised when a value text changes after construction, e.g. by a running clock.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        public ChangedParaInfo(string paraName, string pcValue, bool pcChanged, string deviceValue, bool deviceChanged, bool pcBoolValue = false, bool deviceBoolValue = false)
        {
            ParaName = paraName;
            _pcValue = pcValue;
            PcChanged = pcChanged;
            _deviceValue = deviceValue;
            DeviceChanged = deviceChanged;
            PcBoolValue = pcBoolValue;
            DeviceBoolValue = deviceBoolValue;
        }

        /// <summary>
        /// Only the change flags are known; the value texts stay empty.
        /// </summary>
        public ChangedParaInfo(string paraName, bool pcChanged, bool deviceChanged)
            : this(paraName, string.Empty, pcChanged, string.Empty, deviceChanged)
        {
        }

        public string ParaName { get; private set; }

        public bool PcChanged { get; private set; }

        public bool DeviceChanged { get; private set; }

        public bool PcBoolValue { get; private set; }

        public bool DeviceBoolValue { get; private set; }

        public string PcValue
        {
            get { return _pcValue; }
            set
            {
                if (_pcValue != value)
                {
                    _pcValue = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public string DeviceValue
        {
            get { return _deviceValue; }
            set
            {
                if (_deviceValue != value)
                {
                    _deviceValue = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
