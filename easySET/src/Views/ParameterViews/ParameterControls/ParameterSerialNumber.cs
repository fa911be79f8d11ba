/*
 * Shows a device's serial-number parameter as a labelled text box, with a second box for repeating
 * the entry while the value is still unset and the user may edit it. The constructor reads the
 * parameter from the domain model, fills the boxes through UpdateDataContent and then subscribes
 * to five model change events; those events and CheckForChangesAndUpdate both replace the cached
 * parameter and run UpdateDataContent again. Typing in either box runs CheckSerialNumber, and only
 * when both entries agree and fit an accepted pattern is the value written back with SetParameter.
 * Once the stored value is anything other than the placeholder "Default_SNR", the control shows it
 * read-only in a single box. Dispose removes the event subscriptions again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using DomainModel;
using DomainModel.Events;
using easySET.LookupTablesXml;
using easySET.Properties;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;

namespace easySET.Views.ParameterViews.ParameterControls
{
    /// <summary>
    /// The IParameterControl members report sizes for two columns: the name column is panelLabels
    /// and the data column is panelTextBoxes, while unit and other-control sizes are empty or
    /// ignored.
    /// </summary>
    public class ParameterSerialNumber : UserControl, IParameterControl
    {
        private readonly DataName _dataName;
        private readonly IDomainModel _curDeviceModel;
        /// <summary>
        /// Cached parameter, replaced whenever a change for _dataName arrives; it must be a
        /// non-null StringDataParameter, otherwise UpdateDataContent and the text handler throw
        /// ArgumentException.
        /// </summary>
        private Data _curParameterData;
        /// <summary>
        /// True once the stored value differs from "Default_SNR"; the repeat row is then hidden and
        /// NameSize stops measuring the repeat label.
        /// </summary>
        private bool _serialNumberAlreadySet;
        private bool _isParameterChanged;
        private bool _isVisible;
        /// <summary>
        /// Created lazily by the LayoutEngine getter below.
        /// </summary>
        private ParameterLayout _layoutEngine;

        private IContainer components;
        private Label labelSerialNumber;
        private HTextBox textBoxSerialNumber;
        private HTextBox textBoxSerialNumberRepeat;
        private Label labelSerialNumberRepeat;
        private IconLabel errorLabel;
        private Panel panelLabels;
        private Panel panelTextBoxes;

        public override LayoutEngine LayoutEngine
        {
            // The engine is created on first access and reused afterwards, so the children are
            // arranged by ParameterLayout instead of the default engine.
            get { return _layoutEngine ?? (_layoutEngine = new ParameterLayout()); }
        }

        /// <summary>
        /// This pattern and the next differ only in letter case and are accepted for every device
        /// group; \d{1,3} allows one to three digits, e.g. "EATEST 7".
        /// </summary>
        private readonly Regex _regexTestDevice1 = new Regex(@"EATEST \d{1,3}");
        private readonly Regex _regexTestDevice2 = new Regex(@"EATest \d{1,3}");
        /// <summary>
        /// Not anchored, so Match succeeds when the sequence appears anywhere in the text, e.g.
        /// "EAB1234567".
        /// </summary>
        private readonly Regex _regexSerialNumberCaratProDistribution = new Regex(@"EA[A-L]\d{7}");
        /// <summary>
        /// Anchored with ^ and $, so the whole text must be C, then D or E, then a letter A to L
        /// and seven digits: "CDA1234567" matches, "CDA123456" does not.
        /// </summary>
        private readonly Regex _regexSerialNumberLaviCommon = new Regex(@"^C[D-E][A-L]\d{7}$");
        private readonly Regex _regexSerialNumberTrendThreeCommon = new Regex(@"^D[B-G][A-L]\d{7}$");

        public ParameterSerialNumber(DataName curDataName, IDomainModel curDeviceModel, Position namePosition)
        {
            // InitializeComponent must run first because InitializeDesign and SetBackgroundImages
            // write to the child controls it creates.
            InitializeComponent();
            InitializeDesign();

            _curDeviceModel = curDeviceModel;
            _dataName = curDataName;
            // A null or non-string result makes RefreshContent below throw ArgumentException out
            // of the constructor.
            _curParameterData = curDeviceModel.GetParameterData(curDataName);

            SetBackgroundImages();

            NamePosition = namePosition;

            // These tags replace the designer's string tags with KindOfChildControl roles for the
            // two panels and the error label.
            panelLabels.Tag = KindOfChildControl.Name;
            panelTextBoxes.Tag = KindOfChildControl.DataControl;
            errorLabel.Tag = KindOfChildControl.Ignore;

            // The first fill happens before any model handler is attached, so no event can
            // interleave with it.
            RefreshContent();
            RegisterListener();
        }

        /// <summary>
        /// Theme values override the designer settings; the last six assignments go through the
        /// public properties, which apply each value to both labels or both text boxes.
        /// </summary>
        private void InitializeDesign()
        {
            //TextBox
            textBoxSerialNumber.NormalBackColor = EasySetTheme.ParameterControlBackColor;
            textBoxSerialNumber.DisabledBackColor = EasySetTheme.White;
            textBoxSerialNumber.EnabledTextColor = EasySetTheme.DarkGrey;
            textBoxSerialNumber.DisabledTextColor = EasySetTheme.NormalGrey;
            textBoxSerialNumber.Font = EasySetTheme.SegoeUiRegular10;
            textBoxSerialNumber.TextAlign = HorizontalAlignment.Center;

            textBoxSerialNumberRepeat.NormalBackColor = EasySetTheme.ParameterControlBackColor;
            textBoxSerialNumberRepeat.DisabledBackColor = EasySetTheme.White;
            textBoxSerialNumberRepeat.EnabledTextColor = EasySetTheme.DarkGrey;
            textBoxSerialNumberRepeat.DisabledTextColor = EasySetTheme.NormalGrey;
            textBoxSerialNumberRepeat.Font = EasySetTheme.SegoeUiRegular10;
            textBoxSerialNumberRepeat.TextAlign = HorizontalAlignment.Center;

            //Icon Labels
            errorLabel.LabelText.Text = TranslationProvider.GetTranslation(TranslationEntryId.TheSerialNumbersAreNotTheSame);
            errorLabel.LabelText.ForeColor = EasySetTheme.Red;
            errorLabel.LabelText.Font = EasySetTheme.SegoeUiRegular9;
            errorLabel.PanelIcon.BackgroundImage = Resources.Fehler_Kreuz;

            DataNameColor = EasySetTheme.DarkGrey;
            DataNameFont = EasySetTheme.SegoeUiRegular10;
            ValueColor = EasySetTheme.DarkGrey;
            ValueFont = EasySetTheme.SegoeUiRegular10;
            UnitColor = EasySetTheme.White;
            UnitFont = EasySetTheme.SegoeUiRegular10;
        }

        /// <summary>
        /// Both text boxes receive the same dictionary of left, centre and right border images for
        /// the normal, disabled, red and error variants.
        /// </summary>
        private void SetBackgroundImages()
        {
            var dictionary = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.TextBox_LeftBorder_Disabled, Resources.TextBox_LeftBorder_Disabled},
                {HControlImageName.TextBox_Center_Disabled, Resources.TextBox_Center_Disabled},
                {HControlImageName.TextBox_LeftBorder_Normal, Resources.TextBox_LeftBorder},
                {HControlImageName.TextBox_Center_Normal, Resources.TextBox_Center},
                {HControlImageName.TextBox_Red_LeftBorder, Resources.TextBox_Red_LeftBorder},
                {HControlImageName.TextBox_Red_Center, Resources.TextBox_Red_Center},
                {HControlImageName.TextBox_LeftBorder_Error, Resources.TextBox_LeftBorder_Error},
                {HControlImageName.TextBox_Center_Error, Resources.TextBox_Center_Error},
                {HControlImageName.TextBox_RightBorder_Disabled, Resources.TextBox_RightBorder_Disabled},
                {HControlImageName.TextBox_RightBorder_Normal, Resources.TextBox_RightBorder},
                {HControlImageName.TextBox_Red_RightBorder, Resources.TextBox_Red_RightBorder},
                {HControlImageName.TextBox_RightBorder_Error, Resources.TextBox_RightBorder_Error}
            };

            textBoxSerialNumber.SetBackGroundImages(dictionary);
            textBoxSerialNumberRepeat.SetBackGroundImages(dictionary);
        }

        private void RegisterListener()
        {
            // All five change sources share one handler, which reacts only when the event carries
            // this control's DataName.
            _curDeviceModel.ParameterChangedByDevice += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByDeviceUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency += On_model_ParameterChanged;
        }

        /// <summary>
        /// Raised only by the ParameterChanged setter, and only on an editable control whose flag
        /// actually flips.
        /// </summary>
        public event EventHandler<EventArgs> ParameterChangedStatusChanged;

        public int MaxLabelWidth
        {
            get { return panelLabels.MaximumSize.Width; }
            set
            {
                int height = labelSerialNumber.Height;
                height += labelSerialNumberRepeat.Height + 10;
                panelLabels.MaximumSize = new Size(value, height);
            }
        }

        public int MinLabelWidth
        {
            get { return panelLabels.MinimumSize.Width; }
            set
            {
                int height = labelSerialNumber.Height;
                height += labelSerialNumberRepeat.Height + 10;
                panelLabels.MinimumSize = new Size(value, height);
            }
        }

        public int MinDataControlWidth
        {
            get { return panelTextBoxes.MinimumSize.Width; }
            set
            {
                int height = textBoxSerialNumber.Height;
                height += textBoxSerialNumberRepeat.Height + 10;
                panelTextBoxes.MinimumSize = new Size(value, height);
            }
        }

        public Size NameSize
        {
            // Width is the measured text of the first label, widened to the repeat label only
            // while the repeat row is shown, plus 5; e.g. text widths 90 and 110 give 115 while
            // editable and unset, and 95 once a number is stored.
            get
            {
                int width;
                using (var g = labelSerialNumber.CreateGraphics())
                {
                    width = g.MeasureString(labelSerialNumber.Text, labelSerialNumber.Font).ToSize().Width;
                }

                if ((_serialNumberAlreadySet == false) && IsEditable)
                {
                    using (var g = labelSerialNumberRepeat.CreateGraphics())
                    {
                        var newWidth = g.MeasureString(labelSerialNumberRepeat.Text, labelSerialNumberRepeat.Font).ToSize().Width;
                        if (newWidth > width)
                        {
                            width = newWidth;
                        }
                    }
                }

                int height = labelSerialNumber.Height;
                height += labelSerialNumberRepeat.Height + 10;

                return new Size(width + 5, height);
            }
        }

        public Size DataControlSize
        {
            // Width is the larger preferred width of the two boxes, raised to the panel minimum;
            // e.g. preferred widths 80 and 85 with the designer minimum of 100 give 100.
            get
            {
                int height = textBoxSerialNumber.Height;
                height += textBoxSerialNumberRepeat.Height + 10;

                int width = textBoxSerialNumber.PreferredWidth;
                if (textBoxSerialNumberRepeat.PreferredWidth > width)
                {
                    width = textBoxSerialNumberRepeat.PreferredWidth;
                }

                if (width < panelTextBoxes.MinimumSize.Width)
                {
                    width = panelTextBoxes.MinimumSize.Width;
                }

                return new Size(width, height);
            }
        }

        public Size OtherControlsSize
        {
            get { return new Size(0, 0); }
            set { }
        }

        public Position NamePosition { get; }

        public bool IsWidthFixed
        {
            get { return false; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            // Keeps the stored flag and the control's Visible property in step.
            private set
            {
                _isVisible = value;
                Visible = value;
            }
        }

        /// <summary>
        /// Set from user permissions in UpdateDataContent, then forced to false once a serial
        /// number is stored.
        /// </summary>
        public bool IsEditable { get; private set; }

        public bool IsResettable
        {
            get { return false; }
        }

        public bool ParameterChanged
        {
            get { return _isParameterChanged; }
            // Ignored on a read-only control; the event fires only when the value actually
            // changes, so repeating the same value raises nothing.
            private set
            {
                if (IsEditable == false)
                {
                    return;
                }

                if (_isParameterChanged == value)
                {
                    return;
                }

                _isParameterChanged = value;
                ParameterChangedStatusChanged?.Invoke(this, new EventArgs());
            }
        }

        public bool HasUnit
        {
            get { return false; }
        }

        /// <summary>
        /// Data first, then texts; UpdateTranslations also rewrites the error message set in
        /// InitializeDesign.
        /// </summary>
        public void RefreshContent()
        {
            UpdateDataContent();
            UpdateTranslations();
        }

        private void UpdateDataContent()
        {
            // The control is visible only when the parameter is valid for the device and also for
            // the current user's type.
            IsVisible = ParameterPermissions.IsParaValid(_dataName, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                        ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
            IsEditable = ParameterPermissions.IsParameterEditable(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);

            // Handlers are detached while the boxes are filled, so setting Text here does not run
            // validation or write back to the model; they are attached again at the end.
            textBoxSerialNumber.TextBox.TextChanged -= TextBoxSerialNumber_TextChanged;
            textBoxSerialNumberRepeat.TextBox.TextChanged -= TextBoxSerialNumber_TextChanged;

            if (_curParameterData != null)
            {
                if (_curParameterData is StringDataParameter)
                {
                    var tempParameter = (StringDataParameter) _curParameterData;

                    // Any stored value other than the placeholder "Default_SNR" counts as set: it
                    // is shown read-only in the first box and IsEditable is forced false, which
                    // also makes ParameterChanged ignore later changes.
                    if (tempParameter.Value != "Default_SNR")
                    {
                        _serialNumberAlreadySet = true;
                        textBoxSerialNumber.Text = tempParameter.Value;

                        textBoxSerialNumber.Visible = true;
                        textBoxSerialNumberRepeat.Visible = false;
                        textBoxSerialNumber.Enabled = false;
                        textBoxSerialNumberRepeat.Enabled = false;
                        labelSerialNumberRepeat.Visible = false;
                        errorLabel.Visible = false;
                        IsEditable = false;
                    }
                    else
                    {
                        _serialNumberAlreadySet = false;
                        // A user value, when present, is shown instead of the stored value, and
                        // both boxes get the same text so they start out matching.
                        textBoxSerialNumber.Text = tempParameter.UserValue ?? tempParameter.Value;
                        textBoxSerialNumberRepeat.Text = tempParameter.UserValue ?? tempParameter.Value;

                        // Editing permission decides between the two-row entry form and a single
                        // disabled box.
                        if (IsEditable)
                        {
                            textBoxSerialNumber.Visible = true;
                            textBoxSerialNumberRepeat.Visible = true;
                            textBoxSerialNumber.Enabled = true;
                            textBoxSerialNumberRepeat.Enabled = true;
                            labelSerialNumberRepeat.Visible = true;
                            errorLabel.Visible = false;
                        }
                        else
                        {
                            textBoxSerialNumber.Visible = true;
                            textBoxSerialNumberRepeat.Visible = false;
                            textBoxSerialNumber.Enabled = false;
                            textBoxSerialNumberRepeat.Enabled = false;
                            labelSerialNumberRepeat.Visible = false;
                            errorLabel.Visible = false;
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses parameter control abgebildet werden.");
                }

                // Runs with the handlers still detached, after the boxes hold their new text.
                CheckParameterChanges();
            }
            else
            {
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }

            textBoxSerialNumber.TextBox.TextChanged += TextBoxSerialNumber_TextChanged;
            textBoxSerialNumberRepeat.TextBox.TextChanged += TextBoxSerialNumber_TextChanged;
        }

        /// <summary>
        /// Marks both boxes when a user value exists and differs from the stored one, e.g. Value
        /// "Default_SNR" with UserValue "CDA1234567"; ParameterChanged then follows the first box's
        /// marker.
        /// </summary>
        private void CheckParameterChanges()
        {
            if (_curParameterData != null)
            {
                if (_curParameterData is StringDataParameter)
                {
                    var stringPara = (StringDataParameter) _curParameterData;

                    textBoxSerialNumber.AlignBackgroundMarker = (stringPara.UserValue != null) && (stringPara.UserValue != stringPara.Value);
                    textBoxSerialNumberRepeat.AlignBackgroundMarker = (stringPara.UserValue != null) && (stringPara.UserValue != stringPara.Value);
                }

                ParameterChanged = textBoxSerialNumber.AlignBackgroundMarker;
            }
        }

        private void UpdateTranslations()
        {
            // The field name comes from the DataName mapping, the repeat caption and error text
            // from fixed translation entries.
            labelSerialNumber.Text = TranslationMapping.GetTranslation(_dataName);
            labelSerialNumberRepeat.Text = TranslationProvider.GetTranslation(TranslationEntryId.RepeatEntry);
            errorLabel.LabelText.Text = TranslationProvider.GetTranslation(TranslationEntryId.TheSerialNumbersAreNotTheSame);
        }

        /// <summary>
        /// Only an entry keyed by this control's DataName is taken; unlike RefreshContent,
        /// translations are not refreshed.
        /// </summary>
        public void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            if (curParameterChanges.ContainsKey(_dataName))
            {
                _curParameterData = curParameterChanges[_dataName];
                UpdateDataContent();
            }
        }

        public Color DataNameColor
        {
            get { return labelSerialNumber.ForeColor; }
            set
            {
                labelSerialNumber.ForeColor = value;
                labelSerialNumberRepeat.ForeColor = value;
            }
        }

        public Font DataNameFont
        {
            get { return labelSerialNumber.Font; }
            set
            {
                labelSerialNumber.Font = value;
                labelSerialNumberRepeat.Font = value;
            }
        }

        public Color ValueColor
        {
            get { return textBoxSerialNumber.EnabledTextColor; }
            set
            {
                textBoxSerialNumber.EnabledTextColor = value;
                textBoxSerialNumberRepeat.EnabledTextColor = value;
            }
        }

        public Font ValueFont
        {
            get { return textBoxSerialNumber.Font; }
            set
            {
                textBoxSerialNumber.Font = value;
                textBoxSerialNumberRepeat.Font = value;
            }
        }

        public Color UnitColor
        {
            get { return Color.Transparent; }
            set { }
        }

        public Font UnitFont
        {
            get { return Font; }
            set { }
        }

        private void On_model_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // Model events may arrive on another thread; Invoke blocks until the same handler has
            // run again on the control's thread, where the child controls may be touched.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => On_model_ParameterChanged(sender, e)));
                return;
            }

            if (e.NewParameterValues.ContainsKey(_dataName))
            {
                _curParameterData = e.NewParameterValues[_dataName];
                UpdateDataContent();
            }
        }

        /// <summary>
        /// Runs for edits in either box. Valid input clears the error state and sends a new
        /// StringDataParameter built from the first box's text; invalid input, including a state
        /// where only one box has been changed, flags both boxes and shows the error label without
        /// writing anything.
        /// </summary>
        private void TextBoxSerialNumber_TextChanged(object sender, EventArgs e)
        {
            if (_curParameterData != null)
            {
                if (_curParameterData is StringDataParameter)
                {
                    if (CheckSerialNumber())
                    {
                        textBoxSerialNumber.Error = false;
                        textBoxSerialNumberRepeat.Error = false;
                        errorLabel.Visible = false;
                        // Every text change that leaves a valid matching pair writes again, so
                        // each valid intermediate value reaches the model.
                        _curDeviceModel.SetParameter(_dataName, new StringDataParameter(textBoxSerialNumber.Text, null, null), 2u);
                    }
                    else
                    {
                        textBoxSerialNumber.Error = true;
                        textBoxSerialNumberRepeat.Error = true;
                        errorLabel.Visible = true;
                    }
                }
                else
                {
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses parameter control abgebildet werden.");
                }
            }
            else
            {
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }
        }

        /// <summary>
        /// Returns false when either box is empty or the two texts differ; otherwise the text must
        /// fit a test-device pattern or the pattern of the device's group. E.g. "DBA1234567" passes
        /// for DeviceGroupName.Trend3 but fails for DeviceGroupName.Lavi, since each group pattern
        /// is tested only for its own group.
        /// </summary>
        private bool CheckSerialNumber()
        {
            if (string.IsNullOrEmpty(textBoxSerialNumber.TextBox.Text) ||
                string.IsNullOrEmpty(textBoxSerialNumberRepeat.TextBox.Text) ||
                (textBoxSerialNumber.TextBox.Text != textBoxSerialNumberRepeat.TextBox.Text))
            {
                return false;
            }

            // Groups other than these three accept only the test-device patterns.
            var matchingC = (_curDeviceModel.DeviceIdentity.GroupName == DeviceGroupName.Carat) &&
                            _regexSerialNumberCaratProDistribution.Match(textBoxSerialNumber.TextBox.Text).Success;
            var matchingL = (_curDeviceModel.DeviceIdentity.GroupName == DeviceGroupName.Lavi) &&
                            _regexSerialNumberLaviCommon.Match(textBoxSerialNumber.TextBox.Text).Success;
            var matchingT = (_curDeviceModel.DeviceIdentity.GroupName == DeviceGroupName.Trend3) &&
                            _regexSerialNumberTrendThreeCommon.Match(textBoxSerialNumber.TextBox.Text).Success;

            if (_regexTestDevice1.Match(textBoxSerialNumber.TextBox.Text).Success || _regexTestDevice2.Match(textBoxSerialNumber.TextBox.Text).Success || matchingC || matchingL || matchingT)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removing the five handlers stops the model from keeping references to this control and
        /// calling into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _curDeviceModel != null)
            {
                _curDeviceModel.ParameterChangedByDevice -= On_model_ParameterChanged;
                _curDeviceModel.ParameterChangedByDeviceUndone -= On_model_ParameterChanged;
                _curDeviceModel.ParameterChangedByUser -= On_model_ParameterChanged;
                _curDeviceModel.ParameterChangedByUserUndone -= On_model_ParameterChanged;
                _curDeviceModel.ParameterChangedInDomainDueToDependency -= On_model_ParameterChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the two labels and two boxes are stacked in separate panels with the
        /// error label below; the placeholder texts and string tags set here are replaced by the
        /// constructor and UpdateTranslations.
        /// </summary>
        private void InitializeComponent()
        {
            labelSerialNumber = new Label();
            labelSerialNumberRepeat = new Label();
            textBoxSerialNumberRepeat = new HTextBox();
            textBoxSerialNumber = new HTextBox();
            errorLabel = new IconLabel();
            panelLabels = new Panel();
            panelTextBoxes = new Panel();
            panelLabels.SuspendLayout();
            panelTextBoxes.SuspendLayout();
            SuspendLayout();
            // 
            // labelSerialNumber
            // 
            labelSerialNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelSerialNumber.AutoEllipsis = true;
            labelSerialNumber.BackColor = Color.White;
            labelSerialNumber.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSerialNumber.ForeColor = Color.DarkGray;
            labelSerialNumber.Location = new Point(0, 0);
            labelSerialNumber.Margin = new Padding(0);
            labelSerialNumber.Name = "labelSerialNumber";
            labelSerialNumber.Padding = new Padding(0, 5, 0, 0);
            labelSerialNumber.Size = new Size(105, 26);
            labelSerialNumber.TabIndex = 0;
            labelSerialNumber.Tag = "";
            labelSerialNumber.Text = "ParaNameTextBox";
            // 
            // labelSerialNumberRepeat
            // 
            labelSerialNumberRepeat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelSerialNumberRepeat.AutoEllipsis = true;
            labelSerialNumberRepeat.BackColor = Color.White;
            labelSerialNumberRepeat.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSerialNumberRepeat.ForeColor = Color.DarkGray;
            labelSerialNumberRepeat.Location = new Point(0, 38);
            labelSerialNumberRepeat.Margin = new Padding(0);
            labelSerialNumberRepeat.Name = "labelSerialNumberRepeat";
            labelSerialNumberRepeat.Padding = new Padding(0, 5, 0, 0);
            labelSerialNumberRepeat.Size = new Size(105, 26);
            labelSerialNumberRepeat.TabIndex = 7;
            labelSerialNumberRepeat.Tag = "";
            labelSerialNumberRepeat.Text = "ParaNameTextBox";
            // 
            // textBoxSerialNumberRepeat
            // 
            textBoxSerialNumberRepeat.AlignBackgroundMarker = false;
            textBoxSerialNumberRepeat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxSerialNumberRepeat.BackColor = Color.White;
            textBoxSerialNumberRepeat.DisabledBackColor = Color.FromArgb(255, 255, 255);
            textBoxSerialNumberRepeat.DisabledTextColor = Color.FromArgb(119, 119, 119);
            textBoxSerialNumberRepeat.EnabledTextColor = Color.DarkGray;
            textBoxSerialNumberRepeat.Error = false;
            textBoxSerialNumberRepeat.ErrorBackColor = Color.FromArgb(235, 235, 235);
            textBoxSerialNumberRepeat.ForeColor = Color.DarkGray;
            textBoxSerialNumberRepeat.Location = new Point(0, 38);
            textBoxSerialNumberRepeat.Margin = new Padding(0);
            textBoxSerialNumberRepeat.MinimumSize = new Size(100, 0);
            textBoxSerialNumberRepeat.Name = "textBoxSerialNumberRepeat";
            textBoxSerialNumberRepeat.NormalBackColor = Color.FromArgb(235, 235, 235);
            textBoxSerialNumberRepeat.Padding = new Padding(5, 0, 5, 3);
            textBoxSerialNumberRepeat.PasswordChar = '\0';
            textBoxSerialNumberRepeat.Size = new Size(160, 26);
            textBoxSerialNumberRepeat.TabIndex = 8;
            textBoxSerialNumberRepeat.Tag = "";
            textBoxSerialNumberRepeat.TextBoxCausesValidation = true;
            textBoxSerialNumberRepeat.UseSystemPasswordChar = false;
            // 
            // textBoxSerialNumber
            // 
            textBoxSerialNumber.AlignBackgroundMarker = false;
            textBoxSerialNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxSerialNumber.BackColor = Color.White;
            textBoxSerialNumber.DisabledBackColor = Color.FromArgb(255, 255, 255);
            textBoxSerialNumber.DisabledTextColor = Color.FromArgb(119, 119, 119);
            textBoxSerialNumber.EnabledTextColor = Color.DarkGray;
            textBoxSerialNumber.Error = false;
            textBoxSerialNumber.ErrorBackColor = Color.FromArgb(235, 235, 235);
            textBoxSerialNumber.ForeColor = Color.DarkGray;
            textBoxSerialNumber.Location = new Point(0, 1);
            textBoxSerialNumber.Margin = new Padding(0);
            textBoxSerialNumber.MinimumSize = new Size(100, 0);
            textBoxSerialNumber.Name = "textBoxSerialNumber";
            textBoxSerialNumber.NormalBackColor = Color.FromArgb(235, 235, 235);
            textBoxSerialNumber.Padding = new Padding(5, 0, 5, 3);
            textBoxSerialNumber.PasswordChar = '\0';
            textBoxSerialNumber.Size = new Size(160, 26);
            textBoxSerialNumber.TabIndex = 6;
            textBoxSerialNumber.Tag = "";
            textBoxSerialNumber.TextBoxCausesValidation = true;
            textBoxSerialNumber.UseSystemPasswordChar = false;
            // 
            // errorLabel
            // 
            errorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            errorLabel.AutoSize = true;
            errorLabel.BackColor = Color.Transparent;
            errorLabel.DistanceIconLabel = 3;
            errorLabel.Location = new Point(0, 75);
            errorLabel.Margin = new Padding(0);
            errorLabel.MaximumSize = new Size(30000, 24);
            errorLabel.MinimumSize = new Size(24, 24);
            errorLabel.Name = "errorLabel";
            errorLabel.Size = new Size(370, 24);
            errorLabel.TabIndex = 9;
            errorLabel.Tag = "Ignore";
            // 
            // panelLabels
            // 
            panelLabels.Controls.Add(labelSerialNumberRepeat);
            panelLabels.Controls.Add(labelSerialNumber);
            panelLabels.Location = new Point(3, 6);
            panelLabels.Margin = new Padding(0);
            panelLabels.Name = "panelLabels";
            panelLabels.Size = new Size(105, 65);
            panelLabels.TabIndex = 10;
            panelLabels.Tag = "Name";
            // 
            // panelTextBoxes
            // 
            panelTextBoxes.Controls.Add(textBoxSerialNumberRepeat);
            panelTextBoxes.Controls.Add(textBoxSerialNumber);
            panelTextBoxes.Location = new Point(125, 6);
            panelTextBoxes.Margin = new Padding(0);
            panelTextBoxes.MinimumSize = new Size(100, 0);
            panelTextBoxes.Name = "panelTextBoxes";
            panelTextBoxes.Size = new Size(160, 65);
            panelTextBoxes.TabIndex = 11;
            panelTextBoxes.Tag = "Control";
            // 
            // ParameterSerialNumber
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(panelTextBoxes);
            Controls.Add(panelLabels);
            Controls.Add(errorLabel);
            Margin = new Padding(0);
            Name = "ParameterSerialNumber";
            Padding = new Padding(0, 3, 0, 3);
            Size = new Size(370, 105);
            panelLabels.ResumeLayout(false);
            panelTextBoxes.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
