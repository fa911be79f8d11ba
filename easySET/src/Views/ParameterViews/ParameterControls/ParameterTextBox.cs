/*
 * Displays one device parameter as a labelled text box with an optional unit tag and reset button,
 * and writes the user's edits back into the device model. The constructor reads the parameter's
 * data from the model, subscribes to the model's change events and fills the box. After that,
 * model events and CheckForChangesAndUpdate replace _curParameterData and call UpdateDataContent,
 * which refreshes permissions, text and the changed and warning styling. Typing fires
 * TextBox_TextChanged, which parses the text for the parameter's type, sends accepted values
 * through ChangeParameter and rewrites the box with the resulting value. The TextChanged handler
 * is detached around every programmatic text write, so that such writes are not taken as user
 * input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DomainModel;
using DomainModel.Definition;
using easySET.LookupTablesXml;
using log4net;
using easySET.Properties;
using easySET.UserManagement;
using DorneMex.LayoutControls;
using TaldaLix.AbstractDataTypes;

namespace easySET.Views.ParameterViews.ParameterControls
{
    public partial class ParameterTextBox : UserControl, IParameterControl
    {
        private readonly IDomainModel _curDeviceModel;
        private Data _curParameterData;
        private readonly DataName _dataName;
        private bool _isVisible;
        private bool _isEditable;
        private bool _isResettable;
        private bool _isParameterChanged;
        private ParameterLayout _layoutEngine;
        private HImagePair _resetImagePair;

        /// <summary>
        /// The layout engine is created on first access and then reused for the life of the
        /// control.
        /// </summary>
        public override LayoutEngine LayoutEngine => _layoutEngine ?? (_layoutEngine = new ParameterLayout());

        public ParameterTextBox(DataName curDataName, IDomainModel curDeviceModel, Position namePosition)
        {
            InitializeComponent();
            InitializeDesign();

            _curDeviceModel = curDeviceModel;
            _dataName = curDataName;
            // The data must be read before SetBackgroundImages and the later HasUnit checks,
            // because both inspect it.
            _curParameterData = curDeviceModel.GetParameterData(curDataName);

            SetBackgroundImages();
            NamePosition = namePosition;

            // With the name below the box, the control grows to hold both rows. Using the
            // designer's sizes, 26 for the box + 26 for the label + 3 + 3 of padding gives a
            // height of 58.
            if (NamePosition == Position.Bottom)
            {
                _lblName.TextAlign = ContentAlignment.MiddleCenter;
                Size = new Size(Size.Width, _hTextBox.Height + _lblName.Height + Padding.Top + Padding.Bottom);
            }
            // These enum tags replace the designer's string tags, so each child is marked as the
            // name, the data control or the other-controls area.
            _lblName.Tag = KindOfChildControl.Name;
            _hTextBox.Tag = KindOfChildControl.DataControl;
            _pnlOther.Tag = KindOfChildControl.Other;

            // RefreshContent reaches SetPermissions through UpdateDataContent while
            // _resetImagePair is still null, which is why the IsResettable setter checks for null.
            // It also attaches TextChanged for the first time.
            RefreshContent();
            RegisterListener();
            SetPermissions();
            _resetImagePair = ParameterValueTransformation.GetResetImagePairOf(_dataName);
            // Numbers are right-aligned toward the unit tag when there is one, and centred
            // otherwise.
            _pnlUnit.Visible = HasUnit;
            _hTextBox.TextAlign = HasUnit ? HorizontalAlignment.Right : HorizontalAlignment.Center;
            // This repeats the rule from the IsResettable setter now that the reset flag and the
            // data are both final.
            _pnlOther.Visible = IsResettable || HasUnit;
        }

        private void InitializeDesign()
        {
            _hTextBox.NormalBackColor = EasySetTheme.ParameterControlBackColor;
            _hTextBox.DisabledBackColor = EasySetTheme.White;
            _hTextBox.EnabledTextColor = EasySetTheme.DarkGrey;
            _hTextBox.DisabledTextColor = EasySetTheme.NormalGrey;
            _hTextBox.Font = EasySetTheme.SegoeUiRegular10;

            DataNameColor = EasySetTheme.DarkGrey;
            DataNameFont = EasySetTheme.SegoeUiRegular10;
            ValueColor = EasySetTheme.DarkGrey;
            ValueFont = EasySetTheme.SegoeUiRegular10;
            UnitColor = EasySetTheme.White;
            UnitFont = EasySetTheme.SegoeUiRegular10;
        }

        private void DeRegisterListener()
        {
            // Each of these must mirror an event in RegisterListener. This runs from Dispose, so a
            // disposed control no longer receives model events.
            _curDeviceModel.ParameterChangedByDevice -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByDeviceUndone -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency -= On_model_ParameterChanged;
        }

        private void RegisterListener()
        {
            // All five change sources share one handler, because each delivers the new values in
            // the same ParameterChangedEventArgs form.
            _curDeviceModel.ParameterChangedByDevice += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByDeviceUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency += On_model_ParameterChanged;
        }

        /// <summary>
        /// The image set is chosen once, from the data available at construction time.
        /// </summary>
        private void SetBackgroundImages()
        {
            Dictionary<HControlImageName, Image> images = new Dictionary<HControlImageName, Image>()
                {
                    {HControlImageName.Disabled_LeftBorder, Resources.TextBox_LeftBorder_Disabled},
                    {HControlImageName.Disabled_Center, Resources.TextBox_Center_Disabled},

                    {HControlImageName.LeftBorder, Resources.TextBox_LeftBorder },
                    {HControlImageName.Center, Resources.TextBox_Center},

                    {HControlImageName.Red_LeftBorder, Resources.TextBox_Red_LeftBorder},
                    {HControlImageName.Red_Center, Resources.TextBox_Red_Center },

                    {HControlImageName.Error_LeftBorder, Resources.TextBox_LeftBorder_Error},
                    {HControlImageName.Error_Center, Resources.TextBox_Center_Error}
                };
            // Right-border images are only added when there is no unit, so the box's right edge is
            // drawn only when the unit panel does not sit next to it.
            if (!HasUnit)
            {
                {
                    images.Add(HControlImageName.Disabled_RightBorder, Resources.TextBox_RightBorder_Disabled);
                    images.Add(HControlImageName.RightBorder, Resources.TextBox_RightBorder);
                    images.Add(HControlImageName.Red_RightBorder, Resources.TextBox_Red_RightBorder);
                    images.Add(HControlImageName.Error_RightBorder, Resources.TextBox_RightBorder_Error);
                }
            }
            _hTextBox.SetBackGroundImages(images);
        }

        private void On_model_ParameterChanged(object sender, DomainModel.Events.ParameterChangedEventArgs e)
        {
            // Model events can arrive off the UI thread. Invoke re-enters this method on the
            // control's thread and waits for it, and the return stops the original call from
            // touching the controls.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { On_model_ParameterChanged(sender, e); });
                return;
            }
            // Events carry values for many parameters; only an entry for this control's DataName
            // causes a refresh.
            if (e.NewParameterValues.ContainsKey(_dataName))
            {
                _curParameterData = e.NewParameterValues[_dataName];
                UpdateDataContent();
            }
        }

        /// <summary>
        /// This runs on every text change, so any intermediate text that parses is committed to the
        /// model immediately, not only on leaving the box.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_curParameterData != null)
            {
                if (_curParameterData is ExtendedIntDataParameter)
                {
                    var dataParam = (ExtendedIntDataParameter)_curParameterData;
                    long value;
                    try
                    {
                        // The typed text is scaled into raw counts before checking: for example
                        // "1.5" with Decimals 1 and Divisor 2 gives 1.5 × 10 × 2 = 30. The product
                        // is rounded to the nearest count, and double.Parse follows the current
                        // culture's decimal separator.
                        value = (long)Math.Round(double.Parse(_hTextBox.Text) * Math.Pow(10, dataParam.Decimals) * dataParam.Divisor);
                        // The limits and step are compared in raw counts. Text that is out of
                        // range or off the step grid is dropped, and the model's current aligned
                        // value is shown instead.
                        if (value > dataParam.CurrentUserMax || value < dataParam.CurrentUserMin || value % dataParam.PrimaryStep != 0)
                        {
                            value = ParameterValueTransformation.AlignCounterValue(dataParam, true);
                        }
                        else
                        {
                            // The value is de-aligned before it is stored. The displayed value is
                            // then read back from the model, not from the typed number, so
                            // whatever the model stored is what the user sees.
                            value = ParameterValueTransformation.DeAlignCounterValue(dataParam, (int)value);
                            ChangeParameter(_dataName, new IntData((int)value));
                            value = ParameterValueTransformation.AlignCounterValue((ExtendedIntDataParameter)_curDeviceModel.GetParameterData(_dataName), true);
                        }
                    }
                    catch (Exception)
                    {
                        // Text that cannot be parsed, such as an empty box or a lone minus sign,
                        // falls back to the model's current value.
                        value = ParameterValueTransformation.AlignCounterValue(dataParam, true);
                    }
                    // Detaching the handler keeps the rewrite from re-entering this method.
                    _hTextBox.TextBox.TextChanged -= TextBox_TextChanged;
                    _hTextBox.Text = ParameterValueTransformation.GetCustomValueStringOf(_dataName, (int)value, dataParam.Decimals, dataParam.Divisor);
                    _hTextBox.TextBox.TextChanged += TextBox_TextChanged;
                }
                else if (_curParameterData is IntDataParameter)
                {
                    var dataParam = (IntDataParameter)_curParameterData;
                    // User-specific limits take precedence. When they are null, the current device
                    // limits apply.
                    int minValue = dataParam.UserCurrentMin ?? dataParam.CurrentMin;
                    int maxValue = dataParam.UserCurrentMax ?? dataParam.CurrentMax;
                    string newString = _hTextBox.Text;
                    try
                    {
                        long newValue = long.Parse(newString);
                        // Scaled values are typed in display units and stored multiplied by the
                        // divisor.
                        if (_curParameterData is RegularDataScaled)
                        {
                            newValue = newValue * ((RegularDataScaled)_curParameterData).ScalingDivisor;
                        }
                        // Out-of-range input is clamped, not rejected. For example, with min 0,
                        // max 100 and divisor 10, typing "12" gives 120, which is clamped to 100
                        // and shown as 100 / 10 = 10.
                        newValue = newValue < minValue ? minValue : newValue > maxValue ? maxValue : newValue;

                        ChangeParameter(_dataName, new IntData((int)newValue));

                        _hTextBox.TextBox.TextChanged -= TextBox_TextChanged;
                        // The box shows the clamped value converted back to display units, so the
                        // user sees the correction.
                        _hTextBox.Text = (dataParam is RegularDataScaled ? newValue / ((RegularDataScaled)dataParam).ScalingDivisor : newValue).ToString();
                        _hTextBox.TextBox.TextChanged += TextBox_TextChanged;
                    }
                    catch (Exception)
                    {
                        _hTextBox.TextBox.TextChanged -= TextBox_TextChanged;
                        // Unparsable text is replaced by the pending user value if there is one,
                        // and otherwise by the device value.
                        _hTextBox.Text = dataParam.UserValue != null ? dataParam.UserValue.ToString() : ((IntData)dataParam).Value.ToString();
                        _hTextBox.TextBox.TextChanged += TextBox_TextChanged;
                    }
                }
                else if (_curParameterData is StringDataParameter)
                {
                    // String input is sent unchanged on every keystroke, with no validation here.
                    ChangeParameter(_dataName, new StringDataParameter(_hTextBox.Text));
                }
                else if (_curParameterData is DateTimeDataParameter)
                {
                    // Unlike the numeric branches, text that does not parse yet is left as typed
                    // and not sent to the model.
                    DateTime newDate;
                    if (DateTime.TryParse(_hTextBox.Text, out newDate))
                    {
                        ChangeParameter(_dataName, new DateTimeData(newDate));
                    }
                }
                else
                {
                    // Any other data type is not handled by this control, and the exception
                    // surfaces on the UI thread during typing.
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses parameter control abgebildet werden.");
                }
            }
            else
            {
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }
        }

        private void ChangeParameter(DataName dataName, Data newValue)
        {
            // Every edit from this control goes through this single call into the model.
            _curDeviceModel.SetParameter(dataName, newValue, 1u);
        }

        private void _pnlReset_MouseHover(object sender, EventArgs e)
        {
            // The hover and leave handlers swap between the two images of the pair chosen for this
            // DataName.
            _pnlReset.BackgroundImage = _resetImagePair.SelectedImage;
        }

        private void _pnlReset_MouseClick(object sender, MouseEventArgs e)
        {
            // The control does not change its own text here. The box updates only if the model
            // reports the reset through one of the subscribed events.
            _curDeviceModel.SetParameterToDefaultValue(_dataName, 1u);
        }

        private void _pnlReset_MouseLeave(object sender, EventArgs e)
        {
            _pnlReset.BackgroundImage = _resetImagePair.PopupImage;
        }

        private void SetPermissions()
        {
            // The control is shown only if the parameter is valid for the device and also allowed
            // for the current user's type.
            IsVisible = ParameterPermissions.IsParaValid(_dataName, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                        ParameterPermissions.IsParaWithUserTypeValid(_dataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);

            // Editability and resettability are judged per user, so a permission refresh can
            // change them whenever the data is updated.
            IsEditable = ParameterPermissions.IsParameterEditable(_dataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);

            IsResettable = ParameterPermissions.IsParameterResettable(_dataName, UserManagement.UserManagement.Instance.ActualUser,
                _curDeviceModel);
        }

        private void UpdateDataContent()
        {
            // Permissions are refreshed first, so that IsEditable is current when
            // ChangeVisualStyle sets ParameterChanged, which ignores changes while not editable.
            SetPermissions();
            // The handler is detached for the whole update so the writes below are not sent back
            // to the model. The attach at the end is also the first attach after construction.
            _hTextBox.TextBox.TextChanged -= TextBox_TextChanged;
            if (_curParameterData != null)
            {
                // If the data matches more than one of these types, the first branch listed wins.
                if (_curParameterData is ExtendedIntDataParameter)
                {
                    var data = (ExtendedIntDataParameter)_curParameterData;
                    int newValue = ParameterValueTransformation.AlignCounterValue(data, true);
                    _hTextBox.Text = ParameterValueTransformation.GetCustomValueStringOf(_dataName, newValue, data.Decimals, data.Divisor);
                }
                else if (_curParameterData is RegularDataScaled)
                {
                    var data = (RegularDataScaled)_curParameterData;
                    _hTextBox.Text = ParameterValueTransformation.GetCustomValueStringOf(_dataName, data.Value, data.DecimalPlace, data.ScalingDivisor);
                }
                else if (_curParameterData is IntDataParameter)
                {
                    var data = (IntDataParameter)_curParameterData;
                    int parameterValue = data.UserValue ?? data.Value;
                    _hTextBox.Text = parameterValue.ToString();
                }
                else if (_curParameterData is EnumerationData)
                {
                    var data = (EnumerationData)_curParameterData;
                    // When both values are null, the box keeps whatever text it had.
                    if (data.UserValue != null || data.Value != null)
                    {
                        string userValue;
                        try
                        {
                            // The translated text is preferred. If the lookup throws, the raw
                            // enumeration string is shown.
                            userValue = data.UserValue != null ? ParameterValueTransformation.GetCustomValueStringOf(data.UserValue) : ParameterValueTransformation.GetCustomValueStringOf(data.Value);
                        }
                        catch (Exception)
                        {
                            userValue = data.UserValue ?? data.Value;
                        }
                        _hTextBox.Text = userValue;
                    }
                }
                else if (_curParameterData is StringDataParameter)
                {
                    var data = (StringDataParameter)_curParameterData;
                    // A pending user value is shown in preference to the device value.
                    _hTextBox.Text = data.UserValue ?? data.Value;

                }
                else if (_curParameterData is DateTimeData)
                {
                    var data = (DateTimeData)_curParameterData;
                    _hTextBox.Text = data.Value.ToString();
                }
                else
                {
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses parameter control abgebildet werden.");
                }

                // Styling runs only after the text has been set from a supported type.
                ChangeVisualStyle();
            }
            else
            {
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }
            _hTextBox.TextBox.TextChanged += TextBox_TextChanged;
        }

        private void ChangeVisualStyle()
        {
            if (_curParameterData != null)
            {
                // A value warning takes precedence over the changed marker in the styling below.
                var error = WarningDefinition.IsValueWarning(_dataName, _curParameterData);

                var parameterChanged = false;
                // Other types, such as enumerations and dates, never count as changed by the user.
                if (_curParameterData is ExtendedIntDataParameter)
                {
                    parameterChanged = ((ExtendedIntDataParameter)_curParameterData).UserChange;
                }
                else if (_curParameterData is IntDataParameter)
                {
                    var param = (IntDataParameter)_curParameterData;
                    // A user value counts as a change only when it is present and differs from the
                    // device value.
                    parameterChanged = param.UserValue != null && param.UserValue != param.Value;
                }
                else if (_curParameterData is StringDataParameter)
                {
                    var param = (StringDataParameter)_curParameterData;
                    parameterChanged = param.UserValue != null && param.UserValue != param.Value;
                }

                _hTextBox.Error = error;
                // The unit tag switches to its warning image when the value triggers a warning.
                SetUnitImage(!error);
                ParameterChanged = parameterChanged;

                // The changed marker is updated only without a warning, so in the warning state it
                // keeps its previous setting.
                if (!error)
                {
                    _hTextBox.AlignBackgroundMarker = ParameterChanged;
                }
            }
        }

        private void SetUnitImage(bool normal)
        {
            _pnlUnit.BackgroundImage = normal ? Resources.Para_Einheit : Resources.Para_Einheit_Warning;
        }

        private void UpdateTranslations()
        {
            _lblName.Text = TranslationMapping.GetTranslation(_dataName);
            // The cast is only reached when HasUnit has confirmed that the data implements IUnit
            // and has a unit.
            _lblUnit.Text = HasUnit ? TranslationMapping.GetTranslation(((IUnit)_curParameterData).Unit) : string.Empty;
        }

        #region EventHandler

        public event EventHandler<EventArgs> ParameterChangedStatusChanged;
        #endregion

        #region Properties

        public int MaxLabelWidth
        {
            get => _lblName.MaximumSize.Width;
            // Only the width is constrained; the label's current height is kept.
            set => _lblName.MaximumSize = new Size(value, _lblName.Height);
        }

        public int MinLabelWidth
        {
            get => _lblName.MinimumSize.Width;
            set => _lblName.MinimumSize = new Size(value, _lblName.Height);
        }

        public int MinDataControlWidth
        {
            get => _hTextBox.MinimumSize.Width;
            set => _hTextBox.MinimumSize = new Size(value, _hTextBox.Height);
        }

        /// <summary>
        /// The name's needed size is measured from the current text and font, plus 5 pixels of
        /// slack, at the label's own height.
        /// </summary>
        public Size NameSize
        {
            get
            {
                Size nameSize;
                using (var graphics = _lblName.CreateGraphics())
                {
                    SizeF lblSize = graphics.MeasureString(_lblName.Text, _lblName.Font);
                    nameSize = lblSize.ToSize();
                    nameSize = new Size(nameSize.Width + 5, _lblName.Height);
                }
                return nameSize;
            }
        }

        public Size DataControlSize
        {
            get
            {
                // The preferred width is never reported below the configured minimum width.
                int width = _hTextBox.PreferredWidth;
                if (width < _hTextBox.MinimumSize.Width)
                    width = _hTextBox.MinimumSize.Width;
                // The height reported is that of the whole control, not of the text box.
                return new Size(width, Height);
            }
        }

        public override string ToString()
        {
            return _lblName.Text + ",  MaxLabelWidth: " + MaxLabelWidth;
        }

        /// <summary>
        /// The width counts only the parts that are shown. With the designer sizes, unit 50 + reset
        /// 25 = 75, which matches the panel's design width.
        /// </summary>
        public Size OtherControlsSize
        {
            get
            {
                int width = 0;
                if (HasUnit)
                {
                    width = _pnlUnit.Width;
                }
                if (IsResettable)
                {
                    width += _pnlReset.Width;
                }
                // The height is the taller of the two panels, counted even when neither is
                // visible.
                return new Size(width, _pnlReset.Height > _pnlUnit.Height ? _pnlReset.Height : _pnlUnit.Height);
            }
            // The setter resizes the container panel directly, unlike the getter, which computes
            // its value from the children.
            set => _pnlOther.Size = value;
        }

        public void RefreshContent()
        {
            // Translations come after the data, because the unit text depends on the current data
            // through HasUnit.
            UpdateDataContent();
            UpdateTranslations();
        }
        #endregion

        /// <summary>
        /// This does the same as the model event handler but is called directly, with no thread
        /// marshalling, so it must be called on the UI thread.
        /// </summary>
        public void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            if (curParameterChanges.ContainsKey(_dataName))
            {
                _curParameterData = curParameterChanges[_dataName];
                UpdateDataContent();
            }
        }

        public Position NamePosition { get; }

        public bool IsWidthFixed => false;

        public bool IsVisible
        {
            get => _isVisible;
            private set
            {
                _isVisible = value;
                // Setting this flag also shows or hides the whole control.
                Visible = value;
            }
        }

        public bool IsEditable
        {
            get => _isEditable;
            private set
            {
                _isEditable = value;
                // Read-only parameters keep their text but disable input.
                _hTextBox.Enabled = value;
            }
        }

        public bool IsResettable
        {
            get => _isResettable;
            private set
            {
                _isResettable = value;
                _pnlReset.Visible = value;
                if (_resetImagePair != null)
                {
                    _pnlReset.BackgroundImage = _resetImagePair.PopupImage;
                }
                _pnlOther.Visible = IsResettable || HasUnit;
            }
        }

        public bool ParameterChanged
        {
            get => _isParameterChanged;
            private set
            {
                // While the control is not editable, the changed state is frozen and no event is
                // raised.
                if (!IsEditable)
                    return;
                if (_isParameterChanged == value)
                    return;
                _isParameterChanged = value;
                // Listeners are told only when the state actually flips, not on every refresh.
                ParameterChangedStatusChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// This is recomputed from the current data on every read, so it follows data replaced by
        /// updates. The background images and unit panel visibility, however, were fixed in the
        /// constructor.
        /// </summary>
        public bool HasUnit
        {
            get
            {
                var dataWithUnit = _curParameterData as IUnit;
                if (dataWithUnit == null)
                {
                    return false;
                }
                return dataWithUnit.Unit != null;
            }
        }

        #region Design

        public Color DataNameColor
        {
            get => _lblName.ForeColor;
            set => _lblName.ForeColor = value;
        }

        public Font DataNameFont
        {
            get => _lblName.Font;
            set => _lblName.Font = value;
        }

        /// <summary>
        /// This sets only the enabled text colour. Disabled text uses the theme colour set in
        /// InitializeDesign.
        /// </summary>
        public Color ValueColor
        {
            get => _hTextBox.EnabledTextColor;
            set => _hTextBox.EnabledTextColor = value;
        }

        public Font ValueFont
        {
            get => _hTextBox.Font;
            set => _hTextBox.Font = value;
        }

        public Color UnitColor
        {
            get => _lblUnit.ForeColor;
            set => _lblUnit.ForeColor = value;
        }

        public Font UnitFont
        {
            get => _lblUnit.Font;
            set => _lblUnit.Font = value;
        }

        #endregion
    }
}
