/*
 * A user control with a single button that writes the current local time into the device model. It
 * works either on one date-time parameter or on the six integer timestamp parts. The constructor
 * builds the button, applies theme styling, binds the parameter data from the model and sets the
 * translated text. A click then passes through SetParameter with the UI interface type. A settings
 * listener re-translates the text when the language changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DomainModel;
using easySET.UserManagement;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using easySET.LookupTablesXml;

namespace easySET.Views.ParameterViews.ParameterControls
{
    public class ParameterDateTimeResetButton : UserControl
    {
        /// <summary>
        /// The model is read once at construction to fetch parameter data, and written to on every
        /// click.
        /// </summary>
        private readonly IDomainModel _curDeviceModel;
        /// <summary>
        /// This is set only in single-parameter mode, and its HasValue decides which branch a click
        /// takes.
        /// </summary>
        private DataName? _dateTimeDataName;
        /// <summary>
        /// This is fetched once in InitData. The click handler only checks it for null and for its
        /// runtime type, and never reads its value.
        /// </summary>
        private Data _dateTimeParameterData;
        /// <summary>
        /// The six part names are all set together in split mode and are all null otherwise.
        /// </summary>
        private DataName? _yearDataName;
        private DataName? _monthDataName;
        private DataName? _dayDataName;
        private DataName? _hourDataName;
        private DataName? _minuteDataName;
        private DataName? _secondDataName;
        /// <summary>
        /// The six part data objects only gate whether SetIntTimeValue writes each part.
        /// </summary>
        private Data _yearParameterData;
        private Data _monthParameterData;
        private Data _dayParameterData;
        private Data _hourParameterData;
        private Data _minuteParameterData;
        private Data _secondParameterData;
        private IContainer components;
        private QuatenoButton _btnResetTime;

        /// <summary>
        /// This always returns true, whatever the constructor assigned to Visible.
        /// </summary>
        public bool IsVisible => true;

        public ParameterDateTimeResetButton(DataName curDataName, IDomainModel curDeviceModel)
        {
            // This must run first, because InitializeDesign and UpdateTranslations set properties
            // on the button it creates.
            InitializeComponent();

            // The model is assigned before InitData, which reads parameter data from it.
            _curDeviceModel = curDeviceModel;

            // This replaces the fore colour from InitializeComponent with the theme colour and
            // also sets the theme font.
            InitializeDesign();
            InitData(curDataName);
            UpdateTranslations();

            // Visibility follows the editing permission of the current user at construction.
            // Nothing shown re-evaluates it later.
            this.Visible = ParameterPermissions.IsParameterEditable(curDataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
            // The subscription is made after the first UpdateTranslations call, so the text is set
            // once here and again only on later language changes.
            Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
        }

        private void InitializeDesign()
        {
            _btnResetTime.ForeColor = EasySetTheme.White;
            _btnResetTime.Font = EasySetTheme.SegoeUiRegular8;
        }

        private void InitData(DataName curDataName)
        {
            // Any one of the six timestamp parts switches to split mode. All six parts are bound,
            // whichever part this control was created for, so one click sets the whole time.
            if (curDataName == DataName.TimeStampYear || curDataName == DataName.TimeStampMonth ||
                curDataName == DataName.TimeStampDay || curDataName == DataName.TimeStampHour ||
                curDataName == DataName.TimeStampMinute || curDataName == DataName.TimeStampSecond)
            {
                _yearDataName = DataName.TimeStampYear;
                _monthDataName = DataName.TimeStampMonth;
                _dayDataName = DataName.TimeStampDay;
                _hourDataName = DataName.TimeStampHour;
                _minuteDataName = DataName.TimeStampMinute;
                _secondDataName = DataName.TimeStampSecond;

                _yearParameterData = _curDeviceModel.GetParameterData(DataName.TimeStampYear);
                _monthParameterData = _curDeviceModel.GetParameterData(DataName.TimeStampMonth);
                _dayParameterData = _curDeviceModel.GetParameterData(DataName.TimeStampDay);
                _hourParameterData = _curDeviceModel.GetParameterData(DataName.TimeStampHour);
                _minuteParameterData = _curDeviceModel.GetParameterData(DataName.TimeStampMinute);
                _secondParameterData = _curDeviceModel.GetParameterData(DataName.TimeStampSecond);
                return;
            }

            // Single-parameter mode: the whole date and time is one parameter. In split mode
            // _dateTimeDataName stays null, which routes clicks to the per-part branch.
            _dateTimeDataName = curDataName;
            _dateTimeParameterData = _curDeviceModel.GetParameterData(curDataName);
        }

        //ReSharper disable once InconsistentNaming
        private void _btnResetTime_MouseClick(object sender, MouseEventArgs e)
        {
            // Both the name and the data must be present. If a single parameter was bound but the
            // model returned null, control falls to the split branch. There all part names are
            // null, so the click writes nothing.
            if (_dateTimeDataName.HasValue && _dateTimeParameterData != null)
            {
                var curDataTimeData = _dateTimeParameterData as DateTimeDataParameter;

                // Data of any other type than DateTimeDataParameter makes the click a no-op.
                if (curDataTimeData != null)
                    _curDeviceModel.SetParameter(_dateTimeDataName.Value,
                        new DateTimeDataParameter(DateTime.Now, null, null, null, null, true), DomainModel.CommunicationObjects.InterfaceType.Ui);
            }
            else
            {
                // Each part is a separate SetParameter call, from year down to second.
                SetIntTimeValue(_yearDataName, _yearParameterData, DateTime.Now.Year);
                // DateTime.Now is read again for each part rather than captured once per click.
                SetIntTimeValue(_monthDataName, _monthParameterData, DateTime.Now.Month);
                SetIntTimeValue(_dayDataName, _dayParameterData, DateTime.Now.Day);
                SetIntTimeValue(_hourDataName, _hourParameterData, DateTime.Now.Hour);
                SetIntTimeValue(_minuteDataName, _minuteParameterData, DateTime.Now.Minute);
                SetIntTimeValue(_secondDataName, _secondParameterData, DateTime.Now.Second);
            }
        }

        //ReSharper disable once InconsistentNaming
        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only language changes require new button text. Other settings changes are ignored.
            if (e.PropertyName == EasySetSettings.Language.ToString()) UpdateTranslations();
        }

        private void UpdateTranslations()
        {
            // The text is taken from the current language's translation entry and is rebuilt by
            // the settings handler.
            _btnResetTime.Text = TranslationEntryId.SetToActualTimeOnDevice.GetTranslation();
        }

        private void SetIntTimeValue(DataName? timePartDataName, Data timePartParameterData, int partOfTime)
        {
            // A part is skipped when its name is unset, the model returned no data, or the data is
            // not RegularData. The other parts are still written.
            if (!timePartDataName.HasValue || timePartParameterData == null ||
                !(timePartParameterData is RegularData)) return;

            // The part is written as a plain integer. For example, 14:05:09 produces hour 14,
            // minute 5 and second 9 as three separate writes.
            _curDeviceModel.SetParameter(timePartDataName.Value, new IntData(partOfTime), DomainModel.CommunicationObjects.InterfaceType.Ui);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button is docked right, 236 pixels wide, inside a 275 by 36 control. The 3-pixel top
        /// and bottom padding leave exactly its 30-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            _btnResetTime = new QuatenoButton();
            SuspendLayout();

            _btnResetTime.BackColor = Color.Transparent;
            _btnResetTime.BorderOffset = 10;
            _btnResetTime.ButtonColor = Color.FromArgb(44, 44, 44);
            _btnResetTime.DisabledTextColor = Color.FromArgb(193, 193, 193);
            _btnResetTime.Dock = DockStyle.Right;
            _btnResetTime.ForeColor = Color.White;
            _btnResetTime.HoverColor = Color.FromArgb(233, 93, 15);
            _btnResetTime.Location = new Point(39, 3);
            _btnResetTime.Margin = new Padding(0);
            _btnResetTime.Name = "_btnResetTime";
            _btnResetTime.Size = new Size(236, 30);
            _btnResetTime.TabIndex = 5;
            _btnResetTime.MouseClick += _btnResetTime_MouseClick;

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(_btnResetTime);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "ParameterDateTimeResetButton";
            Padding = new Padding(0, 3, 0, 3);
            Size = new Size(275, 36);
            ResumeLayout(false);
        }
    }
}
