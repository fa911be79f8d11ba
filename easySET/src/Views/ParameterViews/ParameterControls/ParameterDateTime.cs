/*
 * Shows one date/time parameter of a device model as a row with a name label, a date-time picker
 * and a side panel that can hold a unit field and a reset button, arranged by a custom layout
 * engine. The constructor reads the parameter from the model and styles the picker. RefreshContent
 * then loads the user value into the picker, translates the label and recomputes visibility,
 * editability and resettability from the current user's permissions. When the user edits the
 * picker, On_ValueChanged builds a full DateTime from the shown fields and the hidden fields of
 * the previous value, and writes it to the model. New model state comes back through
 * CheckForChangesAndUpdate, and ParameterChanged compares user and stored values to toggle an
 * orange border and raise ParameterChangedStatusChanged.
 */
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoDateTimePicker;
using TaldaLix.Translation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using easySET.LookupTablesXml;
using easySET.Properties;
using easySET.UserManagement;
using easySET.Views.ParameterViews;
using TaldaLix.AbstractDataTypes;
using DomainModel;

// ReSharper disable once CheckNamespace


namespace easySET.Views.ParameterViews.ParameterControls
{
	/// <summary>
	/// Implements IParameterControl, so a parameter view can align it with sibling rows using the
	/// name, data-control and other sizes it reports.
	/// </summary>
	public class ParameterDateTime : UserControl, IParameterControl
    {
        /// <summary>
        /// The device model is both the source of the parameter data and the target of edits and
        /// resets.
        /// </summary>
        private readonly IDomainModel _curDeviceModel;
		/// <summary>
		/// Looked up once per data name in the constructor; the IsResettable setter checks it for
		/// null.
		/// </summary>
		private readonly HImagePair _resetImagePair;
        /// <summary>
        /// Decides which parts of the DateTime the picker shows, and so which parts IsParaChanged
        /// compares and which parts On_ValueChanged keeps from the old value.
        /// </summary>
        private readonly DateTimePickerStyle _pickerStyle;

		private readonly DataName _dateTimeDataName;
		/// <summary>
		/// Cached parameter; replaced by CheckForChangesAndUpdate when a change for this data name
		/// arrives.
		/// </summary>
		private Data _dateTimeParameterData;
		
		private bool _isVisible;
		private bool _isEditable;
		private bool _isResettable;
		private bool _isParameterChanged;
		private ParameterLayout _layoutEngine;

        /// <summary>
        /// Created on first access and then reused, so every layout pass goes through the same
        /// ParameterLayout instance.
        /// </summary>
        public override LayoutEngine LayoutEngine
        {
            get 
            { 
                return _layoutEngine ?? (_layoutEngine = new ParameterLayout());    
            }
        }

		/// <summary>
		/// InitializeComponent must run first, because every later step touches the
		/// designer-created child controls.
		/// </summary>
		public ParameterDateTime(DataName curDataName, IDomainModel curDeviceModel, DateTimePickerStyle pickerStyle, bool showUnit = true)
		{
			InitializeComponent();
		    
			this._curDeviceModel = curDeviceModel;
            // Assigned before InitializeDesign, which passes it to the picker.
            _pickerStyle = pickerStyle;

            // At this point _showUnit is still false and _resetImagePair is still null, so this
            // hides both the reset panel and _pnlOther until SetPermissions recomputes them.
            IsResettable = false;
			
			InitializeDesign();
			
			_dateTimeDataName = curDataName;
			_dateTimeParameterData = _curDeviceModel.GetParameterData(curDataName);

            // Only DateTimeDataParameter carries Ticks; for any other Data the picker keeps the
            // designer setting TickerRunning = true.
            if (_dateTimeParameterData is DateTimeDataParameter)
                hTimePicker1.TickerRunning = ((DateTimeDataParameter)_dateTimeParameterData).Ticks;

            // The Tag values mark each child's role in the row.
            lblName.Tag = KindOfChildControl.Name;
            hTimePicker1.Tag = KindOfChildControl.DataControl;
            _pnlOther.Tag = KindOfChildControl.Other;

            // Must be set before SetDateTimeBackgroundImages, which chooses the picker's
            // right-edge images based on whether a unit panel follows it.
            _showUnit = showUnit;
            _pnlUnit.Visible = showUnit;

            SetDateTimeBackgroundImages();

            // Throws ArgumentException if the model returned null or a non-date parameter for this
            // name.
            RefreshContent();
			SetPermissions();

			// Assigned after SetPermissions, so the IsResettable setter calls above skip the popup
			// image; it is applied the next time SetPermissions runs.
			_resetImagePair = ParameterValueTransformation.GetResetImagePairOf(_dateTimeDataName);			
        }

		/// <summary>
		/// The Value, Unit and DataName color and font properties forward to the child controls, so
		/// these assignments style the label, picker and unit label.
		/// </summary>
		private void InitializeDesign()
		{
			hTimePicker1.EnabledBackColor = EasySetTheme.ParameterControlBackColor;
			hTimePicker1.DisabledBackColor = EasySetTheme.White;

			hTimePicker1.EnabledTextColor = EasySetTheme.DarkGrey;
			hTimePicker1.DisabledTextColor = EasySetTheme.NormalGrey;

			DataNameColor = EasySetTheme.DarkGrey;
			DataNameFont = EasySetTheme.SegoeUiRegular10;

			ValueColor = EasySetTheme.DarkGrey;
			ValueFont = EasySetTheme.SegoeUiRegular10;

			UnitColor = EasySetTheme.White;
			UnitFont = EasySetTheme.SegoeUiRegular10;

		    hTimePicker1.DateTimeStyle = _pickerStyle;
		}

        /// <summary>
        /// Visibility requires the parameter to be valid against all model parameters and also
        /// valid for the current user type; editability and resettability are decided separately.
        /// The current user is read on every call, so a user switch takes effect on the next
        /// refresh.
        /// </summary>
        private void SetPermissions()
        {
			IsVisible = ParameterPermissions.IsParaValid(_dateTimeDataName, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) 
				&& ParameterPermissions.IsParaWithUserTypeValid(_dateTimeDataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);

            IsEditable = ParameterPermissions.IsParameterEditable(_dateTimeDataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);

            IsResettable = ParameterPermissions.IsParameterResettable(_dateTimeDataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);      
        }

        private void SetDateTimeBackgroundImages()
        {
            // The base set uses the right-edge images meant for a picker followed by a unit panel.
            var images = new Dictionary<HControlImageName, Image>
            {
                { HControlImageName.RightBorder, Resources.NumUpDownNormal },
                { HControlImageName.DisabledRectangle, Resources.NumUpDownInactive },
                { HControlImageName.RolloverTop, Resources.NumUpDownRolloverTop },
                { HControlImageName.RolloverBottom, Resources.NumUpDownRolloverBottom },
                { HControlImageName.DisabledLeftBorder, Resources.Combo_Disabled_LeftBorder },
                { HControlImageName.DisabledCenter, Resources.Combo_Disabled_Center },
                { HControlImageName.DisabledRightBorder, Resources.Combo_Disabled_RightBorder },
                
                { HControlImageName.NormalLeftBorder, Resources.Combo_LeftBorder },
                { HControlImageName.NormalCenter, Resources.Combo_Center },
                { HControlImageName.NormalRightBorder, Resources.Combo_RightBorder },

                { HControlImageName.DataErrorLeftBorder, Resources.Combo_Red_LeftBorder },
                { HControlImageName.DataErrorCenter, Resources.Combo_Red_Center },
                { HControlImageName.DataErrorRightBorder, Resources.Combo_Red_RightBorder }
            };

            // Without a unit panel, the four right-side images are swapped for their rounded
            // variants.
            if (!_showUnit)
            {
                images[HControlImageName.RightBorder] = Resources.NumUpDownRounded_Normal;
                images[HControlImageName.DisabledRectangle] = Resources.NumUpDownRounded_Inactive;
                images[HControlImageName.RolloverTop] = Resources.NumUpDownRounded_RolloverTop;
                images[HControlImageName.RolloverBottom] = Resources.NumUpDownRounded_RolloverBottom;   
            }

            hTimePicker1.SetBackGroundImages(images);
        }
	  
	    #region --- INTERFACE ---

        public event EventHandler<EventArgs> ParameterChangedStatusChanged;

        public int MaxLabelWidth
        {
            get 
            {
                return lblName.MaximumSize.Width;
            }
            set
            {
                // Only the width is constrained; the height stays at the label's current height.
                lblName.MaximumSize = new Size(value, lblName.Height);
            }
        }

        public int MinLabelWidth
        {
            get 
            {
                return lblName.MinimumSize.Width;
            }
            set
            {
                lblName.MinimumSize = new Size(value, lblName.Height);
            } 
        }

        public int MinDataControlWidth
        {
            get 
            {
                return hTimePicker1.MinimumSize.Width;
            }
            set
            {
                hTimePicker1.MinimumSize = new Size(value, hTimePicker1.Height);
            }
        }

        /// <summary>
        /// Measures the label text in its current font and adds 10 pixels; the height is the
        /// label's height, not the text's. For example, a text width of 87.6 truncates to 87 and
        /// gives 97.
        /// </summary>
        public Size NameSize
        {
            get 
            {
                Size nameSize;
                using (var g = lblName.CreateGraphics())
                {
                    var stringSize = g.MeasureString(lblName.Text, lblName.Font);
                    nameSize = stringSize.ToSize();
					nameSize = new Size(nameSize.Width + 10, lblName.Height);
                }
                return nameSize;
            }
        }

        public Size DataControlSize
        {
            get 
            { 
                return new Size(hTimePicker1.PreferredWidth, hTimePicker1.Height);
            }
        }

        /// <summary>
        /// The width adds up only the parts that are shown: 50 for the unit panel if _showUnit,
        /// plus 25 for the reset panel if resettable, giving 0, 25, 50 or 75 with the designer
        /// sizes. The height is the taller of the two panels whether or not they are shown.
        /// </summary>
        public Size OtherControlsSize
        {
            get 
            { 
                var width = 0;
                if (_showUnit)
                {
                    width = _pnlUnit.Width;
                }
                if (IsResettable)
                {
                    width += _pnlReset.Width;
                }

                return new Size(width, _pnlReset.Height > _pnlUnit.Height ? _pnlReset.Height : _pnlUnit.Height);
            }
            // The layout engine hands back the final size for _pnlOther through this setter.
            set 
            { 
                _pnlOther.Size = value;
            }
        }

        public Position NamePosition
        {
            get { return Position.Left; }
        }

        public bool IsWidthFixed
        {
            get { return false; }
        }

		/// <summary>
		/// Keeps its own flag because Control.Visible reads false whenever a parent is hidden,
		/// while _isVisible holds only the permission decision.
		/// </summary>
		public bool IsVisible
        {
			get 
            {
                return _isVisible;
            }
            set
            {
				_isVisible = value;
                Visible = value;
            }
        }

        public bool IsEditable 
        {
			get 
            {
                return _isEditable;
            }
            set
            {
				// Disabling the picker also means ParameterChanged can no longer change.
				_isEditable = value;
                hTimePicker1.Enabled = value;
            }
        }

        public bool IsResettable
        {
			get 
            {
                return _isResettable;
            }
            private set
            {
				_isResettable = value;
				_pnlReset.Visible = value;

                if (_resetImagePair != null)
                {
                    _pnlReset.BackgroundImage = _resetImagePair.PopupImage;   
                }
				// _pnlOther is hidden only when it would be empty, with neither a reset button nor
				// a unit.
				_pnlOther.Visible = IsResettable || _showUnit;
            }
        }

        public bool ParameterChanged
        {
			get 
            {
                return _isParameterChanged;
            }
            private set
            {
                // While the control is not editable, the flag and the orange border keep their
                // last value.
                if (!IsEditable)
                {
                    return;
                }

				// The event fires only on a real transition, not on every refresh.
				if (_isParameterChanged == value)
				{
					return;
				}

				_isParameterChanged = value;

			    hTimePicker1.ShowOrangeBorder = _isParameterChanged;
			    
                if(ParameterChangedStatusChanged != null)
                    ParameterChangedStatusChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// True only when the data implements IUnit with a non-null Unit; null data or a non-IUnit
        /// parameter gives false.
        /// </summary>
        public bool HasUnit
        {
            get 
            {
                if (_dateTimeParameterData != null)
                {
                    var unitType = _dateTimeParameterData as IUnit;
                    if (unitType != null)
                    {
                        return unitType.Unit != null;
                    }

                    return false;
                }

                return false;
            }
        }
			
		public void RefreshContent()
        {
            // Data comes first, because UpdateDataContent also recomputes permissions before the
            // label text is set.
            UpdateDataContent();

            UpdateTranslations();
        }

		/// <summary>
		/// Only an entry for this control's own data name triggers work, and visibility is first
		/// checked against the change dictionary. A null dictionary throws.
		/// </summary>
		public void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            var isParameterDataContentChanged = false;

            if (curParameterChanges.ContainsKey(_dateTimeDataName))
            {
                _dateTimeParameterData = curParameterChanges[_dateTimeDataName];
                isParameterDataContentChanged = true;

				IsVisible = ParameterPermissions.IsParaValid(_dateTimeDataName, curParameterChanges, _curDeviceModel, false) 
					&& ParameterPermissions.IsParaWithUserTypeValid(_dateTimeDataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);
            }

            if (isParameterDataContentChanged)
            {
				RefreshContent();
            }
        }

		public Color DataNameColor
        {
			get { return lblName.ForeColor; }
			set { lblName.ForeColor = value; }
        }

        public Font DataNameFont
        {
			get { return lblName.Font; }
			set { lblName.Font = value; }
        }

        public Color ValueColor
        {
			get { return hTimePicker1.EnabledTextColor; }
			set { hTimePicker1.EnabledTextColor = value; }
        }

        public Font ValueFont
        {
			get { return hTimePicker1.Font; }
			set { hTimePicker1.Font = value; }
        }

        public Color UnitColor
        {
			get { return _lblUnit.ForeColor; }
			set { _lblUnit.ForeColor = value; }
        }

		public Font UnitFont
        {
			get { return _lblUnit.Font; }
			set { _lblUnit.Font = value; }
        }
	    #endregion

	    #region   --- PRIVATE ---

        /// <summary>
        /// On_ValueChanged is detached while the picker is loaded, so loading the model's value is
        /// not written back as a user edit, and it is reattached afterwards. Null data or a
        /// non-date parameter throws ArgumentException.
        /// </summary>
        private void UpdateDataContent()
        {
			SetPermissions();

            hTimePicker1.ValueChanged -= On_ValueChanged;
            if (_dateTimeParameterData != null)
            {
                var dateTimeDataParameter = _dateTimeParameterData as DateTimeDataParameter;
                if (dateTimeDataParameter != null)
                {
                    hTimePicker1.Value = dateTimeDataParameter.UserValue;
                }
                else
                {
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses parameter control abgebildet werden.");
                }
            }

            if (_dateTimeParameterData == null)
            {
                throw new ArgumentException("Der oder die übergebenen Parameter dürfen nicht null sein.");
            }

            hTimePicker1.ValueChanged += On_ValueChanged;

            // Recomputes the changed flag from the freshly loaded data.
            CheckForChangedValuesAndAlign();
        }

        private void CheckForChangedValuesAndAlign()
        {
            ParameterChanged = IsParaChanged(_dateTimeParameterData);
        }

        /// <summary>
        /// Compares only the fields the picker style shows. For example, with TimeWithoutTick a
        /// user value of 10:15:59 against a stored 10:15:00 counts as unchanged, while 10:16
        /// against 10:15 counts as changed. Full relies on the UserChange flag instead. If either
        /// value is null, the parameter counts as changed unless both are null. Non-date data gives
        /// false.
        /// </summary>
        private bool IsParaChanged(Data data)
        {
            bool isParameterInvariant = true;
            var dateTimeDataParameter = data as DateTimeDataParameter;
            if (dateTimeDataParameter != null)
            {
				if (dateTimeDataParameter.Value != null && dateTimeDataParameter.UserValue != null)
				{
					switch (_pickerStyle)
					{
						case DateTimePickerStyle.DateWithoutTick:
							isParameterInvariant = dateTimeDataParameter.UserValue.Value.Date.Equals(dateTimeDataParameter.Value.Value.Date);
							break;
						case DateTimePickerStyle.TimeSpan:
							isParameterInvariant = dateTimeDataParameter.UserValue.Value.TimeOfDay.Equals(dateTimeDataParameter.Value.Value.TimeOfDay);
							break;
						case DateTimePickerStyle.TimeWithoutTick:
							var userTime = dateTimeDataParameter.UserValue.Value;
							var time = dateTimeDataParameter.Value.Value;
							isParameterInvariant = userTime.Hour == time.Hour
													&& userTime.Minute == time.Minute;
							break;
						case DateTimePickerStyle.Full:
							isParameterInvariant = !dateTimeDataParameter.UserChange;
							break;
					}	
				}
				else
				{
					isParameterInvariant = dateTimeDataParameter.Value == dateTimeDataParameter.UserValue;
				}
            }

            return !isParameterInvariant;
        }
				
		private void UpdateTranslations()
        {
			// For the device-time parameter the label follows the picker style: the date style
			// gets the date label, both time styles share the time label, and Full uses the normal
			// mapping like every other name.
			if (_dateTimeDataName == DataName.DevDeviceTime)
			{
				switch (_pickerStyle)
				{
					case DateTimePickerStyle.DateWithoutTick:
						lblName.Text = TranslationProvider.GetTranslation(TranslationEntryId.NopParaName_DateWithout_Ticker);
						break;
                    case DateTimePickerStyle.TimeSpan:
					case DateTimePickerStyle.TimeWithoutTick:
						lblName.Text = TranslationProvider.GetTranslation(TranslationEntryId.NopParaName_Time);
						break;
                    case DateTimePickerStyle.Full:
						lblName.Text = TranslationMapping.GetTranslation(_dateTimeDataName);
						break;
				}	
			}
			else
			{
				lblName.Text = TranslationMapping.GetTranslation(_dateTimeDataName);
			}

            // The unit text is always cleared, whatever HasUnit reports.
            _lblUnit.Text = string.Empty;
        }

        public override string ToString()
        {
            return lblName.Text + ",  MaxLabelWidth: " + MaxLabelWidth;
        }

        /// <summary>
        /// Shown fields come from the picker and hidden ones from the previous UserValue, falling
        /// back to 0001-01-01 00:00:00. For example, DateWithoutTick with an old value of
        /// 2020-03-05 14:20:10 and a picked 2021-07-01 gives 2021-07-01 14:20:10. A null picker
        /// value, or an unhandled style, stores null.
        /// </summary>
        private void On_ValueChanged(object sender, EventArgs e)
        {
            if (_dateTimeParameterData != null)
            {
                var dateTimeDataParameter = _dateTimeParameterData as DateTimeDataParameter;
                if (dateTimeDataParameter != null)
                {
                    var oldValue = dateTimeDataParameter.UserValue;
                    var newValue = hTimePicker1.Value;

					DateTime? newValueWithMissingInformation = null;
					if (newValue != null)
					{
						switch (_pickerStyle)
						{
							case DateTimePickerStyle.DateWithoutTick:
								newValueWithMissingInformation = new DateTime(newValue.Value.Year,
									newValue.Value.Month,
									newValue.Value.Day,
									oldValue == null ? 0 : oldValue.Value.Hour,
									oldValue == null ? 0 : oldValue.Value.Minute,
									oldValue == null ? 0 : oldValue.Value.Second);
								break;
							case DateTimePickerStyle.TimeSpan:
								newValueWithMissingInformation = new DateTime(oldValue == null ? 1 : oldValue.Value.Year,
									oldValue == null ? 1 : oldValue.Value.Month,
									oldValue == null ? 1 : oldValue.Value.Day,
									newValue.Value.Hour,
									newValue.Value.Minute,
									newValue.Value.Second);
								break;
							// Unlike TimeSpan, this style takes hours and minutes from the picker
							// but keeps the old seconds.
							case DateTimePickerStyle.TimeWithoutTick:
								newValueWithMissingInformation = new DateTime(
									oldValue == null ? 1 : oldValue.Value.Year,
									oldValue == null ? 1 : oldValue.Value.Month,
									oldValue == null ? 1 : oldValue.Value.Day,
									newValue.Value.Hour,
									newValue.Value.Minute,
									oldValue == null ? 0 : oldValue.Value.Second);
								break;
							case DateTimePickerStyle.Full:
								newValueWithMissingInformation = newValue.Value;
								break;
							default:
								break;
						}
					}

					// For every model except PatientDataModel, a year outside 1970–2038 is
					// replaced by 1970 and the rest is kept, 29 February becoming 28 February. For
					// example, 0001-01-01 12:30:00 becomes 1970-01-01 12:30:00.
					if (!(_curDeviceModel is PatientDataModel))
					{
						if (newValueWithMissingInformation.HasValue)
						{
							var newDateValue = newValueWithMissingInformation.Value;
							if (newDateValue.Year < 1970 || newDateValue.Year > 2038)
							{
								newValueWithMissingInformation = new DateTime(1970,
									newDateValue.Month,
									Math.Min(newDateValue.Day, DateTime.DaysInMonth(1970, newDateValue.Month)),
									newDateValue.Hour,
									newDateValue.Minute,
									newDateValue.Second);
							}
						}
					}

					// The cached data is not updated here; the new state reaches this control only
					// when CheckForChangesAndUpdate or RefreshContent runs.
					_curDeviceModel.SetParameter(_dateTimeDataName,
						new DateTimeDataParameter(newValueWithMissingInformation, null, null, null, null, true),
						1);
                }
            }
        }

		private void _pnlReset_MouseHover(object sender, EventArgs e)
        {
			// Dereferences _resetImagePair without a null check.
			_pnlReset.BackgroundImage = _resetImagePair.SelectedImage;
        }

		private void _pnlReset_MouseClick(object sender, MouseEventArgs e)
        {
			// Resets the value in the model only; the display updates when the change comes back
			// through CheckForChangesAndUpdate.
			_curDeviceModel.SetParameterToDefaultValue(_dateTimeDataName, 1);
        }

		private void _pnlReset_MouseLeave(object sender, EventArgs e)
        {
			_pnlReset.BackgroundImage = _resetImagePair.PopupImage;
        }
        #endregion

        #region Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this._pnlOther = new DorneMex.LayoutControls.PanelDoubleBuffered();
			this._pnlReset = new DorneMex.LayoutControls.PanelDoubleBuffered();
			this._pnlUnit = new DorneMex.LayoutControls.PanelDoubleBuffered();
			this._lblUnit = new System.Windows.Forms.Label();
			this.hTimePicker1 = new DorneMex.LayoutControls.QuatenoDateTimePicker.HDateTimePicker();
			this._pnlOther.SuspendLayout();
			this._pnlUnit.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoEllipsis = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.lblName.Location = new System.Drawing.Point(5, 3);
			this.lblName.Margin = new System.Windows.Forms.Padding(0);
			this.lblName.Name = "lblName";
			this.lblName.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.lblName.Size = new System.Drawing.Size(105, 26);
			this.lblName.TabIndex = 1;
			this.lblName.Tag = "Name";
			this.lblName.Text = "ParaNameDateTime";
			// 
			// _pnlOther
			// 
			this._pnlOther.BackColor = System.Drawing.Color.White;
			this._pnlOther.Controls.Add(this._pnlReset);
			this._pnlOther.Controls.Add(this._pnlUnit);
			this._pnlOther.Location = new System.Drawing.Point(336, 3);
			this._pnlOther.Margin = new System.Windows.Forms.Padding(0);
			this._pnlOther.Name = "_pnlOther";
			this._pnlOther.Size = new System.Drawing.Size(75, 26);
			this._pnlOther.TabIndex = 9;
			this._pnlOther.Tag = "Other";
			// 
			// _pnlReset
			// 
			this._pnlReset.BackColor = System.Drawing.Color.White;
			this._pnlReset.BackgroundImage = global::easySET.Properties.Resources.DeleteAll_pressed;
			this._pnlReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._pnlReset.Cursor = System.Windows.Forms.Cursors.Default;
			this._pnlReset.Dock = System.Windows.Forms.DockStyle.Left;
			this._pnlReset.Location = new System.Drawing.Point(50, 0);
			this._pnlReset.Margin = new System.Windows.Forms.Padding(0);
			this._pnlReset.MaximumSize = new System.Drawing.Size(25, 26);
			this._pnlReset.MinimumSize = new System.Drawing.Size(25, 26);
			this._pnlReset.Name = "_pnlReset";
			this._pnlReset.Size = new System.Drawing.Size(25, 26);
			this._pnlReset.TabIndex = 7;
			this._pnlReset.MouseClick += new System.Windows.Forms.MouseEventHandler(this._pnlReset_MouseClick);
			this._pnlReset.MouseLeave += new System.EventHandler(this._pnlReset_MouseLeave);
			this._pnlReset.MouseHover += new System.EventHandler(this._pnlReset_MouseHover);
			// 
			// _pnlUnit
			// 
			this._pnlUnit.BackColor = System.Drawing.Color.White;
			this._pnlUnit.BackgroundImage = global::easySET.Properties.Resources.Para_Einheit;
			this._pnlUnit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._pnlUnit.Controls.Add(this._lblUnit);
			this._pnlUnit.Dock = System.Windows.Forms.DockStyle.Left;
			this._pnlUnit.Location = new System.Drawing.Point(0, 0);
			this._pnlUnit.Margin = new System.Windows.Forms.Padding(0);
			this._pnlUnit.MaximumSize = new System.Drawing.Size(50, 26);
			this._pnlUnit.MinimumSize = new System.Drawing.Size(50, 26);
			this._pnlUnit.Name = "_pnlUnit";
			this._pnlUnit.Size = new System.Drawing.Size(50, 26);
			this._pnlUnit.TabIndex = 5;
			// 
			// _lblUnit
			// 
			this._lblUnit.BackColor = System.Drawing.Color.Transparent;
			this._lblUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblUnit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblUnit.ForeColor = System.Drawing.Color.White;
			this._lblUnit.Location = new System.Drawing.Point(0, 0);
			this._lblUnit.Margin = new System.Windows.Forms.Padding(0);
			this._lblUnit.Name = "_lblUnit";
			this._lblUnit.Size = new System.Drawing.Size(50, 26);
			this._lblUnit.TabIndex = 0;
			this._lblUnit.Text = "Unit";
			this._lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// hTimePicker1
			// 
			this.hTimePicker1.BackColor = System.Drawing.Color.Transparent;
			this.hTimePicker1.DateTimeStyle = DorneMex.LayoutControls.QuatenoDateTimePicker.DateTimePickerStyle.Full;
			this.hTimePicker1.Day = 22;
			this.hTimePicker1.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.hTimePicker1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(147)))), ((int)(((byte)(147)))));
			this.hTimePicker1.EnabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.hTimePicker1.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.hTimePicker1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.hTimePicker1.Hour = 3;
			this.hTimePicker1.Location = new System.Drawing.Point(126, 3);
			this.hTimePicker1.Margin = new System.Windows.Forms.Padding(0);
			this.hTimePicker1.Minute = 38;
			this.hTimePicker1.Month = 5;
			this.hTimePicker1.Name = "hTimePicker1";
			this.hTimePicker1.Padding = new System.Windows.Forms.Padding(4, 3, 30, 2);
			this.hTimePicker1.Second = 48;
			this.hTimePicker1.ShowOrangeBorder = false;
			this.hTimePicker1.Size = new System.Drawing.Size(210, 26);
			this.hTimePicker1.TabIndex = 2;
			this.hTimePicker1.Tag = "DataControl";
			this.hTimePicker1.TickerRunning = true;
			this.hTimePicker1.Value = new System.Nullable<System.DateTime>(new System.DateTime(2015, 5, 22, 3, 38, 48, 983));
			this.hTimePicker1.Year = 2015;
			// 
			// ParameterDateTime
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._pnlOther);
			this.Controls.Add(this.hTimePicker1);
			this.Controls.Add(this.lblName);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ParameterDateTime";
			this.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.Size = new System.Drawing.Size(420, 32);
			this._pnlOther.ResumeLayout(false);
			this._pnlUnit.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion

		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null and Dispose only calls
		/// the base.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private Label lblName;
		private HDateTimePicker hTimePicker1;
		private PanelDoubleBuffered _pnlOther;
		private PanelDoubleBuffered _pnlReset;
		private PanelDoubleBuffered _pnlUnit;
		private Label _lblUnit;
		/// <summary>
		/// Read-only after the constructor; it decides the unit panel's visibility, the picker's
		/// edge images and the width of OtherControlsSize.
		/// </summary>
		private readonly bool _showUnit;
      
        #endregion            
    }
}
