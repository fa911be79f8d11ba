/*
 * Shows one device parameter as a fixed 26×26 icon beside its translated name, picking the image
 * from the parameter's current value and offering that value as the icon's tooltip. The
 * constructor builds the child controls, applies the theme, reads the parameter's data from the
 * domain model, fills in the content and then subscribes to five model change events. Each change
 * event or CheckForChangesAndUpdate call that carries this parameter's name replaces the cached
 * data and redraws the icon and tooltip. Visibility is recomputed on every content update from the
 * parameter's validity and the current user's permissions. Dispose removes the same five
 * subscriptions.
 */
using DomainModel;
using DomainModel.Events;
using easySET.LookupTablesXml;
using easySET.Properties;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex;
using DorneMex.LayoutControls;
using TaldaLix.AbstractDataTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace easySET.Views.ParameterViews.ParameterControls
{
    public class ParameterIcon : UserControl, IParameterControl
    {
        private IDomainModel _curDeviceModel;
        private Data _curParameterData;
        private DataName _dataName;
        private Position _namePosition;
        private bool _isVisible;
        private bool _isEditable;
        private bool _isResettable;

        private IContainer components;
        private Label lblName;
        private PanelDoubleBuffered pnlIcon;

        private ParameterLayout _layoutEngine;
        public override LayoutEngine LayoutEngine
        {
            get
            {
                // Created on first access and cached, so every later layout pass reuses the same
                // engine instance.
                return _layoutEngine ?? (_layoutEngine = new ParameterLayout());
            }
        }

        public ParameterIcon(DataName curDataName, IDomainModel curDeviceModel)
        {
            // InitializeComponent must run before InitializeDesign, because the design setters
            // write straight into lblName, which does not exist until then.
            InitializeComponent();
            InitializeDesign();
            _curDeviceModel = curDeviceModel;
            _dataName = curDataName;
            // The data must be fetched before RefreshContent runs; if the model returns null,
            // UpdateDataContent throws and construction fails.
            _curParameterData = curDeviceModel.GetParameterData(curDataName);
            _namePosition = Position.Left;


            // Overwrites the designer's string tags with enum values, marking each child by its
            // role.
            lblName.Tag = KindOfChildControl.Name;
            pnlIcon.Tag = KindOfChildControl.DataControl;

            RefreshContent();
            RegisterListener();
            // The control is shown only when both checks pass; false also hides it through
            // Control.Visible.
            IsVisible = ParameterPermissions.IsParaValid(_dataName, curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                        ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
            IsEditable = false;
            IsResettable = false;
            _tip.SetToolTip(pnlIcon, _hoverText);
        }

        private void InitializeDesign()
        {
            DataNameColor = EasySetTheme.DarkGrey;
            DataNameFont = EasySetTheme.SegoeUiRegular10;

            ValueColor = EasySetTheme.White;
            ValueFont = EasySetTheme.SegoeUiRegular10;

            UnitColor = EasySetTheme.White;
            UnitFont = EasySetTheme.SegoeUiRegular10;

            _tip.BackColor = EasySetTheme.Orange;
            _tip.ForeColor = ValueColor;
        }

        private void RegisterListener()
        {
            _curDeviceModel.ParameterChangedByDevice += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByDeviceUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency += On_model_ParameterChanged;
        }

        
        public int MaxLabelWidth
        {
            get { return lblName.MaximumSize.Width; }
            // Only the width is constrained; the height is pinned to the label's current height.
            set { lblName.MaximumSize = new Size(value, lblName.Height); }
        }

        public int MinLabelWidth
        {
            get { return lblName.MinimumSize.Width; }
            set { lblName.MinimumSize = new Size(value, lblName.Height); }
        }

        public int MinDataControlWidth
        {
            // Reports the panel's fixed width of 26 pixels; the setter is ignored because the
            // panel's minimum and maximum sizes are both 26×26.
            get { return pnlIcon.Size.Width; }
            set { }
        }

        public Size NameSize
        {
            get
            {
                using (Graphics g = lblName.CreateGraphics())
                {
                    // Measures the text in the label's own font; ToSize truncates, then 5 pixels
                    // are added, so a measured width of 87.6 becomes 87 and then 92.
                    SizeF nameSize = g.MeasureString(lblName.Text, lblName.Font);
                    Size roundNameSize = nameSize.ToSize();
                    roundNameSize = new Size(roundNameSize.Width + 5, lblName.Height);
                    return roundNameSize;
                }
            }
        }

        public Size DataControlSize
        {
            get
            {
                return pnlIcon.Size;
            }
        }

        public Size OtherControlsSize
        {
            // There are no controls besides the name and the icon, so this is always zero and
            // assignments are ignored.
            get
            { return new Size(0, 0); }

            set { }
        }


        public Position NamePosition
        {
            get { return _namePosition; }
        }

        public bool IsWidthFixed
        {
            get
            { return false; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }

            // Private so that only permission checks decide it; it writes both the cached flag and
            // the real Control.Visible.
            private set
            {
                _isVisible = value;
                Visible = value;
            }
        }

        public bool IsEditable
        {
            get { return _isEditable; }

            private set { _isEditable = value; }
        }

        public bool IsResettable
        {
            get { return _isResettable; }

            private set { _isResettable = value; }
        }

        public bool ParameterChanged
        {
            // Always false, since this control only displays values and never edits them.
            get { return false; }
        }

        public bool HasUnit
        {
            get { return false; }
        }

        public void RefreshContent()
        {
            // Translations are refreshed only here; change events update the data alone and leave
            // the label text as it is.
            UpdateDataContent();
            UpdateTranslations();
        }

        public void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            // A dictionary without this parameter's name leaves the control unchanged; a null
            // dictionary throws.
            if (curParameterChanges.ContainsKey(_dataName))
            {
                _curParameterData = curParameterChanges[_dataName];
                UpdateDataContent();
            }
        }

        #region Design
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
            // The value has no text of its own here, so its colour is carried by the tooltip's
            // foreground.
            get { return _tip.ForeColor; }
            set { _tip.ForeColor = value; }
        }

        public Font ValueFont
        {
            get { return Font; }
            set { Font = value; }
        }

        public Color UnitColor
        {
            // There is no unit to show, so the colour reads as transparent and assignments are
            // ignored.
            get { return Color.Transparent; }
            set { }
        }

        public Font UnitFont
        {
            get { return Font; }
            set { }
        }
        #endregion


        #region Events
        private void On_model_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // Model events may arrive on a worker thread; Invoke re-runs this handler
            // synchronously on the UI thread, and the return keeps the body from running a second
            // time on the original thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => On_model_ParameterChanged(sender, e)));
                return;
            }
            if (e.NewParameterValues.ContainsKey(_dataName))
            {
                _curParameterData = e.NewParameterValues[_dataName];
                UpdateDataContent();
            }
        }
        #endregion


        #region update mechanism
        /// <summary>
        /// Type tests run in order and the first match wins, so ExtendedIntDataParameter is handled
        /// by its own branch ahead of IntDataParameter.
        /// </summary>
        private void UpdateDataContent()
        {
            IsVisible = ParameterPermissions.IsParaValid(_dataName, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                        ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
            if (_curParameterData != null)
            {
                if (_curParameterData is ExtendedIntDataParameter)
                {
                    _hoverText = (_curParameterData as ExtendedIntDataParameter).CurrentUserValue.ToString();
                    SetIcon(ParameterValueTransformation.GetCustomImageOf(_hoverText));
                }
                else if (_curParameterData is IntDataParameter)
                {
                    IntDataParameter par = (_curParameterData as IntDataParameter);
                    // A pending user value takes precedence over the device value; with UserValue
                    // null and Value 3, the hover text becomes "3".
                    int value = par.UserValue.HasValue ? par.UserValue.Value : par.Value;
                    _hoverText = value.ToString();
                    SetIcon(ParameterValueTransformation.GetCustomImageOf(value.ToString()));
                }
                else if (_curParameterData is EnumerationData)
                {
                    EnumerationData par = (_curParameterData as EnumerationData);
                    // When both values are null, neither the hover text nor the icon changes, but
                    // the tooltip below is still rewritten with the previous text.
                    if (par.UserValue != null || par.Value != null)
                    {
                        string value = par.UserValue ?? par.Value;
                        string nameToLookUp;
                        try
                        {
                            // The tooltip gets the display string for the value, while the icon is
                            // still looked up by the raw value.
                            nameToLookUp = ParameterValueTransformation.GetCustomValueStringOf(value);
                        }
                        catch (Exception)
                        {
                            // Any lookup failure falls back to the raw value, which then serves as
                            // both hover text and icon key.
                            nameToLookUp = par.UserValue ?? par.Value;
                        }
                        _hoverText = nameToLookUp;
                        SetIcon(ParameterValueTransformation.GetCustomImageOf(value));
                    }
                }
                else if (_curParameterData is StringDataParameter)
                {
                    StringDataParameter par = (_curParameterData as StringDataParameter);
                    _hoverText = par.UserValue ?? par.Value;
                    SetIcon(ParameterValueTransformation.GetCustomImageOf(_hoverText));
                }
                else
                {
                    // Unsupported data types and null data (below) both throw, and the exception
                    // reaches whichever caller triggered the update: the constructor, an event
                    // handler or CheckForChangesAndUpdate.
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses parameter control abgebildet werden.");
                }
                // With tooltips switched off in the settings, the tooltip is set to empty instead
                // of being removed.
                _tip.SetToolTip(pnlIcon, Settings.Default.ShowTooltips ? _hoverText : string.Empty);
            }
            else
            {
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }
        }

        private void UpdateTranslations()
        {
            lblName.Text = TranslationMapping.GetTranslation(_dataName);
        }

        private void SetIcon(Image image)
        {
            // The panel centres the image without scaling it, so images are expected to fit the
            // 26×26 panel.
            pnlIcon.BackgroundImage = image;
        }
        #endregion

        /// <summary>
        /// Field initializers run before the constructor body, so the tooltip and its text already
        /// exist when InitializeDesign and the first update use them.
        /// </summary>
        private string _hoverText = string.Empty;
        private HToolTip _tip = new HToolTip();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Unsubscribing releases the model's references to this control and stops later change
            // events from calling into a disposed control.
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
        /// Designer layout: the icon panel is locked to 26×26, and the control is 365×32 with 3
        /// pixels of padding above and below.
        /// </summary>
        private void InitializeComponent()
        {
            lblName = new Label();
            pnlIcon = new PanelDoubleBuffered();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoEllipsis = true;
            lblName.BackColor = Color.White;
            lblName.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblName.ForeColor = Color.DarkGray;
            lblName.Location = new Point(5, 3);
            lblName.Margin = new Padding(0);
            lblName.Name = "lblName";
            lblName.Padding = new Padding(0, 5, 0, 0);
            lblName.Size = new Size(105, 26);
            lblName.TabIndex = 0;
            lblName.Tag = "Name";
            lblName.Text = "ParaNameIcon";
            // 
            // pnlIcon
            // 
            pnlIcon.BackColor = Color.White;
            pnlIcon.BackgroundImageLayout = ImageLayout.Center;
            pnlIcon.Location = new Point(126, 3);
            pnlIcon.Margin = new Padding(0);
            pnlIcon.MaximumSize = new Size(26, 26);
            pnlIcon.MinimumSize = new Size(26, 26);
            pnlIcon.Name = "pnlIcon";
            pnlIcon.Size = new Size(26, 26);
            pnlIcon.TabIndex = 1;
            pnlIcon.Tag = "DataControl";
            // 
            // ParameterIcon
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(pnlIcon);
            Controls.Add(lblName);
            Margin = new Padding(0);
            Name = "ParameterIcon";
            Padding = new Padding(0, 3, 0, 3);
            Size = new Size(365, 32);
            ResumeLayout(false);
        }
    }
}
