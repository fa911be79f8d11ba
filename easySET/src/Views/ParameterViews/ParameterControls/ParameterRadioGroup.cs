/*
 * Shows one device parameter as a labelled radio-button group and writes the user's choice back
 * into the domain model. The constructor reads the parameter from the model and loads the button
 * and background images. It then builds and selects the buttons through RefreshContent and
 * subscribes to the model's five change events. Later changes arrive either through those events
 * or through CheckForChangesAndUpdate. Both replace the held Data and re-run UpdateDataContent,
 * which re-checks permissions, selects the matching button and marks values changed by the user.
 * The SelectedValueChanged handler is detached while the code itself changes the buttons, so those
 * changes are not sent back to the model as new settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DomainModel;
using DomainModel.Events;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoRadioGroup;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using easySET.LookupTablesXml;
using easySET.UserManagement;
using BoolData = ExchangeData.Objects.BoolData;

namespace easySET.Views.ParameterViews.ParameterControls
{
    /// <summary>
    /// Sizing properties report the label and the radio group separately, and the assigned
    /// LayoutEngine uses them to place the two children.
    /// </summary>
    public class ParameterRadioGroup : UserControl, IParameterControl
    {
        /// <summary>
        /// The same model is read for values and permissions, written on user selection, and
        /// observed through its change events.
        /// </summary>
        private readonly IDomainModel _curDeviceModel;

        private bool _isVisible = false;

        private bool _isParameterChanged = false;

        /// <summary>
        /// Replaced whenever a change for _dataName arrives; only BoolDataParameter and
        /// EnumerationData are handled, and any other type makes the content methods throw.
        /// </summary>
        private Data _curParameterData;
        private readonly DataName _dataName;
        private ParameterLayout _layoutEngine;

        public int MaxLabelWidth
        {
            get => _lblName.MaximumSize.Width;
            // Only the width comes from the caller; the label's current height is kept as the
            // height limit.
            set => _lblName.MaximumSize = new Size(value, _lblName.Height);
        }

        public int MinLabelWidth
        {
            get => _lblName.MinimumSize.Width;
            set => _lblName.MinimumSize = new Size(value, _lblName.Height);
        }

        public int MinDataControlWidth
        {
            get => _hRadioGroup.MinimumSize.Width;
            set => _hRadioGroup.MinimumSize = new Size(value, _hRadioGroup.Height);
        }

        public bool TopDownAlignment
        {
            get => _hRadioGroup.TopDownAlignment;
            set => _hRadioGroup.TopDownAlignment = value;
        }

        public Size NameSize
        {
            get
            {
                // A hidden label reports an empty size, so it adds no width to the name column.
                if (!_lblName.Visible)
                    return new Size(0, 0);

                using (Graphics graphic = _lblName.CreateGraphics())
                {
                    // The text is measured with the label's own font; SizeF.ToSize rounds each
                    // dimension up, so 70.2 x 17.6 becomes 71 x 18.
                    SizeF size = graphic.MeasureString(_lblName.Text, _lblName.Font);

                    return size.ToSize();
                }
            }
        }

        public Size DataControlSize => _hRadioGroup.PreferredSize;

        public Size OtherControlsSize
        {
            // Only the group's height is reported here, with no extra width; assignments are
            // ignored.
            get => new Size(0, _hRadioGroup.Size.Height);

            set { }
        }

        public Position NamePosition => Position.Left;

        public bool IsWidthFixed => true;

        public bool IsVisible
        {
            get => _isVisible;
            private set
            {
                _isVisible = value;

                // The WinForms Visible flag is kept in step with the permission result.
                Visible = IsVisible;
            }
        }

        public bool IsEditable { get; private set; }

        public bool IsResettable { get; private set; }

        public bool ParameterChanged
        {
            get => _isParameterChanged;
            private set
            {
                // A non-editable parameter is never flagged as changed, and the event fires only
                // on an actual transition, not on repeated assignment of the same value.
                if (!IsEditable)
                    return;

                if (_isParameterChanged == value)
                    return;

                _isParameterChanged = value;

                ParameterChangedStatusChanged?.Invoke(this, new EventArgs());
            }
        }

        public bool HasUnit => _curParameterData != null && _curParameterData is IUnit;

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

        public Color ValueColor
        {
            get => _hRadioGroup.ItemsColor;
            set => _hRadioGroup.ItemsColor = value;
        }

        public Font ValueFont
        {
            get => _hRadioGroup.Font;
            set => _hRadioGroup.Font = value;
        }

        /// <summary>
        /// Unit colour and font are fixed and their setters discard values, because this control
        /// contains no unit element.
        /// </summary>
        public Color UnitColor
        {
            get => Color.Transparent;
            set {}
        }

        public Font UnitFont
        {
            get => Font;
            set {}
        }
        
        public event EventHandler<EventArgs> ParameterChangedStatusChanged;

        /// <summary>
        /// Represent a string parameter with specific permissible values as a radio button control
        /// </summary>
        /// <param name="curDataName">Parameter name of the parameter which is represented by the control</param>
        /// <param name="curDomainModel">domain model object which is connected to the control</param>
        public ParameterRadioGroup(DataName curDataName, IDomainModel curDomainModel)
        {
            // InitializeComponent must run first, because InitializeDesign sets colours and fonts
            // on the label and group it creates.
            InitializeComponent();
            InitializeDesign();

            _curDeviceModel = curDomainModel;
            _dataName = curDataName;

            _curParameterData = curDomainModel.GetParameterData(curDataName);

            // Each child's role is marked with a KindOfChildControl value, replacing the string
            // tags set by the designer.
            _lblName.Tag = KindOfChildControl.Name;
            _hRadioGroup.Tag = KindOfChildControl.DataControl;

            SetRadioGroupImages();
            SetBackgroundImages();

            // RefreshContent throws ArgumentException when the parameter is null or of an
            // unsupported type, so construction fails for such parameters.
            RefreshContent();
            // Removing a handler that was never added does nothing, so unsubscribing first leaves
            // exactly one subscription per event.
            DeRegisterListener();
            RegisterListener();
            SetPermissions();
        }

        private void DeRegisterListener()
        {
            // All five change sources share one handler, which only reacts when the event carries
            // this control's DataName.
            _curDeviceModel.ParameterChangedByDevice -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByDeviceUndone -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency -= On_model_ParameterChanged;
        }

        private void RegisterListener()
        {
            _curDeviceModel.ParameterChangedByDevice += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByDeviceUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency += On_model_ParameterChanged;
        }
        /// <summary>
        /// The layout engine is created on first request and reused afterwards.
        /// </summary>
        public override LayoutEngine LayoutEngine => _layoutEngine ?? (_layoutEngine = new ParameterLayout());

        private void InitializeDesign()
        {
            DataNameColor = EasySetTheme.DarkGrey;
            DataNameFont = EasySetTheme.SegoeUiRegular10;
            ValueColor = EasySetTheme.DarkGrey;
            ValueFont = EasySetTheme.SegoeUiRegular10;
        }

        private void InitDataContent()
        {
            // For EnumerationData, the buttons are rebuilt: one per allowed value, keyed by the
            // raw value and captioned by ParameterValueTransformation. A BoolDataParameter leaves
            // the existing buttons unchanged, and a null or other type throws.
            _hRadioGroup.SelectedValueChanged -= RadioGroup_SelectedValueChanged;

            if (_curParameterData != null)
            {
                if (!(_curParameterData is BoolDataParameter))
                {
                    var enumValue = _curParameterData as EnumerationData;
                    if (enumValue != null)
                    {
                        _hRadioGroup.ClearItems();

                        //define images for the buttons into a dictionary
                        Dictionary<HControlImageName, Image> buttonImages = new Dictionary<HControlImageName, Image>
                        {
                            { HControlImageName.RadioButtonImageNotSelected, Properties.Resources.Radiobutton_inactive },
                            { HControlImageName.RadioButtonImageSelected, Properties.Resources.Radiobutton_active },
                            { HControlImageName.RadioButtonImageHover, Properties.Resources.Radiobutton_normal }
                        };

                        // Reapplies the same three button images that SetRadioGroupImages
                        // installs, after ClearItems has removed the items.
                        _hRadioGroup.SetButtonImages(buttonImages);

                        foreach (var possibleValue in enumValue.AllowedValues)
                            _hRadioGroup.AddButton(possibleValue, ParameterValueTransformation.GetCustomValueStringOf(possibleValue));
                    }
                    else
                    {
                        throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses Parameter-Control abgebildet werden.");
                    }
                }
            }
            else
            {
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }

            _hRadioGroup.SelectedValueChanged += RadioGroup_SelectedValueChanged;
        }

        private void UpdateDataContent()
        {
            // Permissions are refreshed first, so IsEditable is current when ChangeVisualStyle
            // sets ParameterChanged.
            SetPermissions();
            _hRadioGroup.SelectedValueChanged -= RadioGroup_SelectedValueChanged;

            if (_curParameterData != null)
            {
                var boolValue = _curParameterData as BoolDataParameter;
                if (boolValue != null)
                {
                    // A pending user value wins over the device value. With Value false and
                    // UserValue true, the button for true is selected.
                    bool wert = boolValue.UserValue ?? boolValue.Value;
                    _hRadioGroup.SelectedIndex = _hRadioGroup.GetIndexOf(wert);
                }
                else
                {
                    var enumValue = _curParameterData as EnumerationData;
                    if (enumValue != null)
                    {
                        // The same precedence applies to enumerations; a value missing from both
                        // sources is rejected.
                        string wert = enumValue.UserValue ?? enumValue.Value;

                        if (wert == null)
                            throw new ArgumentException("Der aktuelle Parameterwert darf nicht null sein.");

                        _hRadioGroup.SelectedIndex = _hRadioGroup.GetIndexOf(wert);
                    }
                    else
                    {
                        throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses Parameter-Control abgebildet werden.");
                    }
                }

                // The change marker is updated after the selection, so marker and selected button
                // describe the same value.
                ChangeVisualStyle();
            }
            else
            {
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }

            _hRadioGroup.SelectedValueChanged += RadioGroup_SelectedValueChanged;
        }

        private void ChangeVisualStyle()
        {
            if (_curParameterData != null)
            {
                bool parameterChangedByUser = false;

                var boolValue = _curParameterData as BoolDataParameter;
                if (boolValue != null)
                {
                    // Boolean parameters carry their own user-change flag, so it is taken
                    // directly.
                    parameterChangedByUser = boolValue.UserChange;
                }
                else
                {
                    var enumValue = _curParameterData as EnumerationData;
                    if (enumValue != null)
                    {
                        // An enumeration counts as changed only while a user value exists and
                        // differs from the device value. UserValue "B" with Value "A" is changed;
                        // UserValue "A", or no user value, is not.
                        parameterChangedByUser = enumValue.UserValue != null && enumValue.UserValue != enumValue.Value;
                    }
                }

                ParameterChanged = parameterChangedByUser;
                // The background frame set by SetBackgroundImages is shown only when the parameter
                // is flagged as changed, which never happens for a non-editable parameter.
                _hRadioGroup.AlignBackgroundMarker = ParameterChanged;
            }
        }

        private void SetPermissions()
        {
            // The control is visible only if the parameter is valid for the model and also valid
            // for the current user's type.
            IsVisible = ParameterPermissions.IsParaValid(_dataName, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                        ParameterPermissions.IsParaWithUserTypeValid(_dataName, UserManagement.UserManagement.Instance.ActualUser,
                            _curDeviceModel);
            // Editability and resettability are also judged for the current user, so they are
            // re-read on every update.
            IsEditable = ParameterPermissions.IsParameterEditable(_dataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);
            IsResettable = ParameterPermissions.IsParameterResettable(_dataName, UserManagement.UserManagement.Instance.ActualUser, _curDeviceModel);
        }

        private void UpdateTranslations()
        {
            _lblName.Text = TranslationMapping.GetTranslation(_dataName);
        }

        private void SetRadioGroupImages()
        {
            //define images for the buttons into a dictionary
            Dictionary<HControlImageName, Image> buttonImages = new Dictionary<HControlImageName, Image>
            {
                { HControlImageName.RadioButtonImageSelected, Properties.Resources.Radiobutton_active },
                { HControlImageName.RadioButtonImageHover, Properties.Resources.Radiobutton_normal },
                { HControlImageName.RadioButtonImageNotSelected, Properties.Resources.Radiobutton_inactive }
            };

            _hRadioGroup.SetButtonImages(buttonImages);
        }

        private void SetBackgroundImages()
        {
            Dictionary<HControlImageName, Image> backgroundImages = new Dictionary<HControlImageName, Image>
            {
                { HControlImageName.BackgroundImageLeftTopCorner, Properties.Resources.RadioGroup_Red_LeftTopCorner },
                { HControlImageName.BackgroundImageLeftCenter, Properties.Resources.RadioGroup_Red_Center_Left },
                { HControlImageName.BackgroundImageLeftBottomCorner, Properties.Resources.RadioGroup_Red_LeftBottomCorner },
                { HControlImageName.BackgroundImageTopCenter, Properties.Resources.RadioGroup_Red_Center_Top },
                { HControlImageName.BackgroundImageBottomCenter, Properties.Resources.RadioGroup_Red_Center_Bottom },
                { HControlImageName.BackgroundImageRightTopCorner, Properties.Resources.RadioGroup_Red_RightTopCorner },
                { HControlImageName.BackgroundImageRightCenter, Properties.Resources.RadioGroup_Red_Center_Right },
                { HControlImageName.BackgroundImageRightBottomCorner, Properties.Resources.RadioGroup_Red_RightBottomCorner }
            };

            _hRadioGroup.SetBackGroundImages(backgroundImages);
        }

        private void RefreshLayout()
        {
            // Both the radio group and the whole control take the group's preferred size, so the
            // label gets no separate width here.
            _hRadioGroup.Size = _hRadioGroup.PreferredSize;
            Size = _hRadioGroup.PreferredSize;
        }

        /// <summary>
        /// Buttons must exist before UpdateDataContent can look up the index of the current value.
        /// Sizing comes last, after the caption text is set.
        /// </summary>
        public void RefreshContent()
        {
            InitDataContent();
            UpdateDataContent();
            UpdateTranslations();

            RefreshLayout();
        }

        public void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            // Dictionaries without this parameter are ignored. The buttons are not rebuilt, so
            // only the selection, permissions and marker change.
            if (curParameterChanges.ContainsKey(_dataName))
            {
                _curParameterData = curParameterChanges[_dataName];
                UpdateDataContent();
            }
        }

        /// <summary>
        /// Event responsible for the display of parameter values which are changed from device or user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Object contains the new parameter values</param>
        private void On_model_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            //check required because INotifyChange is called not in UI Thread
            if (InvokeRequired)
            {
                // Invoke runs the same handler on the UI thread and waits for it, so the code
                // below always runs on the control's thread.
                Invoke(new EventHandler<ParameterChangedEventArgs>(On_model_ParameterChanged), sender, e);
                return;
            }

            if (e.NewParameterValues.ContainsKey(_dataName))
            {
                // The event's Data replaces the held object, so later type checks and user-change
                // tests use the new instance.
                _curParameterData = e.NewParameterValues[_dataName];
                UpdateDataContent();
            }
        }

        private void RadioGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            // The type of the held Data decides how SelectedValue is cast and which wrapper is
            // sent. A bool parameter sends BoolData, and an enumeration sends StringData with the
            // chosen raw value.
            if (_curParameterData is BoolDataParameter)
                _curDeviceModel.SetParameter(_dataName, new BoolData((bool)_hRadioGroup.SelectedValue), 1u);
            else if (_curParameterData is EnumerationData)
                _curDeviceModel.SetParameter(_dataName, new StringData((string)_hRadioGroup.SelectedValue), 1u);
        }

        #region WindowsFormsDesigner

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing from the model's events removes the model's references to this
            // control, so it no longer receives events after disposal.
            if (disposing)
                DeRegisterListener();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _lblName = new Label();
            _hRadioGroup = new HRadioGroup();
            SuspendLayout();
            // 
            // _lblName
            // 
            _lblName.AutoEllipsis = true;
            _lblName.BackColor = Color.White;
            _lblName.Font = new Font("Segoe UI", 9.75F);
            _lblName.Location = new Point(5, 3);
            _lblName.Margin = new Padding(0);
            _lblName.Name = "_lblName";
            _lblName.Padding = new Padding(0, 5, 0, 0);
            _lblName.Size = new Size(70, 26);
            _lblName.TabIndex = 0;
            _lblName.Tag = "Name";
            _lblName.Text = "ParaNameRdGroup";
            // 
            // _hRadioGroup
            // 
            _hRadioGroup.BackColor = Color.White;
            _hRadioGroup.Font = new Font("Segoe UI", 9.75F);
            _hRadioGroup.ItemsColor = Color.DarkGray;
            _hRadioGroup.Location = new Point(75, 0);
            _hRadioGroup.Margin = new Padding(0);
            _hRadioGroup.Name = "_hRadioGroup";
            _hRadioGroup.SelectedIndex = 0;
            _hRadioGroup.Size = new Size(105, 26);
            _hRadioGroup.TabIndex = 1;
            _hRadioGroup.Tag = "DataControl";
            _hRadioGroup.TopDownAlignment = true;
            // 
            // ParameterRadioGroup
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(_lblName);
            Controls.Add(_hRadioGroup);
            DoubleBuffered = true;
            Name = "ParameterRadioGroup";
            Size = new Size(261, 32);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Holds designer-created components; it stays null unless such components are added.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label _lblName;
        /// <summary>
        /// Radio-button child: it holds the buttons, the selection, the button images and the
        /// change-marker background images.
        /// </summary>
        private HRadioGroup _hRadioGroup;

        #endregion
    }
}
