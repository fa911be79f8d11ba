using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using DomainModel;
using ExchangeData.Enums;
using ExchangeData.Objects;
using easySET.LookupTablesXml;
using easySET.Properties;
using DorneMex.LayoutControls;
using Object = System.Object;

namespace easySET.Views.ParameterViews.ParameterControls
{ 

    public partial class ParameterInfo : UserControl, IParameterControl
    {

        #region members

        private Data _curParameterData;
        private DataName _dataName;
        private ParameterLayout _layoutEngine;

        #endregion

        #region layout engine

        public override LayoutEngine LayoutEngine
        {

            get
            {
                // The engine is created on first request and then reused, so every layout pass of
                // this row goes through the same ParameterLayout instance.
                return _layoutEngine ?? (_layoutEngine = new ParameterLayout());
            }

        }

        #endregion

        #region constructors

        public ParameterInfo(DataName curDataName, IDomainModel curDomainModel)
        {

            InitializeComponent();

            // Runs after InitializeComponent because it writes to the child controls created
            // there. The theme fonts and colours then replace the designer's Tahoma settings.
            InitializeDesign();

            // Init reads both _curParameterData and _dataName, so they are assigned before it
            // runs.
            this._curParameterData = curDomainModel.GetParameterData(curDataName);

            this._dataName = curDataName;

            this.Init();

        }

        public ParameterInfo(DataName dataName, Data data)
        {

            InitializeComponent();

            InitializeDesign();

            this._curParameterData = data;

            this._dataName = dataName;

            this.Init();

        }

        #endregion

        #region Set design

        /// <summary>
        /// Sets the design properties
        /// </summary>
        private void InitializeDesign()
        {

            this.DataNameColor = EasySetTheme.DarkGrey;
            this.DataNameFont = EasySetTheme.SegoeUiRegular10;
            this.ValueColor = EasySetTheme.DarkGrey;
            this.ValueFont = EasySetTheme.SegoeUiRegular10;
            this.UnitColor = EasySetTheme.White;
            this.UnitFont = EasySetTheme.SegoeUiRegular10;

        }

        #endregion

        #region initialisation
        /// <summary>
        /// Initialisation of the control, setting tags and properties of sub controls, settings the design ressources (fonts and colours).
        /// </summary>
        private void Init()
        {

            SuspendLayout();

            // set the tags of the child controls, to determine them later in the child controls width calculation
            _lblName.Tag = KindOfChildControl.Name;
            // These enum tags replace the string tags from InitializeComponent, so Init must run
            // after it.
            _hLabelBox.Tag = KindOfChildControl.DataControl;
            _pnlUnit.Tag = KindOfChildControl.Other;

            SetBackgroundImages();

            // update the content of the control
            RefreshContent();

            ResumeLayout();

        }

        #endregion

        #region set background images for spinedit

        /// <summary>
        /// Sets the background Images for the text box.
        /// </summary>
        private void SetBackgroundImages()
        {

            Dictionary<HControlImageName, Image> curImages;

            // Parameters with a unit get the combo-style right border so the value box joins the
            // unit panel. All others get the closed text box border.
            if (_curParameterData is IUnit)
            {
                curImages = new Dictionary<HControlImageName, Image>()
                {

                    {HControlImageName.Left, Resources.TextBox_LeftBorder},
                    { HControlImageName.Center, Resources.TextBox_Center},
                    { HControlImageName.Right, Resources.Combo_RightBorder }

                };
            }
            else
            {
                curImages = new Dictionary<HControlImageName, Image>()
                {

                    {HControlImageName.Left, Resources.TextBox_LeftBorder},
                    { HControlImageName.Center, Resources.TextBox_Center},
                    { HControlImageName.Right, Resources.TextBox_RightBorder }

                };
                // Hiding the panel also makes _lblUnit report Visible as false, so
                // OtherControlsSize gives a width of 0 for parameters without a unit.
                _pnlUnit.Visible = false;
            }

            _hLabelBox.SetBackGroundImages(curImages);      

        }

        #endregion

        #region update DATA and TRANSLATIONS content

        #region update value

        /// <summary>
        /// Update the data content of the control.
        /// </summary>
        private void UpdateDataContent()
        {

            // Keep this order. The specific parameter types are tested before the general IntData
            // branch, so a type that also matches IntData still gets its own decimals instead of
            // the unit-based formatting.
            if (_curParameterData is ExtendedIntDataParameter)
            {
                // the value needs to be recalculated this way, 
                // as the decimals and divisor are not set correctly in the movement sensor extended dataParameter
                ExtendedIntDataParameter curMsParameter = ((ExtendedIntDataParameter)_curParameterData);
                _hLabelBox.Text = ParameterValueTransformation.GetCustomValueStringOf(this._dataName, (decimal)curMsParameter.CurrentUserValue, curMsParameter.Decimals, curMsParameter.Divisor);
            }
            else if (_curParameterData is RegularDataFixPoint)
            {
                RegularDataFixPoint curParameter = (RegularDataFixPoint)_curParameterData;
                // Fix-point data passes a divisor of 1, so only DecimalPlace shapes the text.
                _hLabelBox.Text = ParameterValueTransformation.GetCustomValueStringOf(this._dataName, (decimal)((IntData)curParameter).Value, curParameter.DecimalPlace, 1);
            }
            else if (_curParameterData is IntData)
            {
                // Plain integer data is formatted by its unit instead of decimals and a divisor,
                // and the value is widened to float for that overload.
                _hLabelBox.Text = ParameterValueTransformation.GetCustomValueStringOf(this._dataName, (float)((IntData)this._curParameterData).Value, ((IntData)_curParameterData).Unit);
            }
            else
            {
                // Any other data type shows the raw value text. _curParameterData must not be null
                // here, since Value is read directly.
                _hLabelBox.Text = _curParameterData.Value.ToString();
            }

        }

        #endregion

        #region update translations

        /// <summary>
        /// Update the translations of the control
        /// </summary>
        private void UpdateTranslations()
        {

            _lblName.Text = TranslationMapping.GetTranslation(_dataName);

            IUnit iuParameter = _curParameterData as IUnit;
            // Parameters without IUnit get an empty unit text; their unit panel is hidden by
            // SetBackgroundImages.
            _lblUnit.Text = iuParameter != null ? TranslationMapping.GetTranslation(iuParameter.Unit) : string.Empty;

        }

        #endregion

        #endregion

        #region Public control dimensions calculation methods

        /// <summary>
        /// Gets or sets the width of the max label. Is used in the layout engine to determine the appropriate width of the actual label.
        /// </summary>
        /// <value>
        /// The width of the max label.
        /// </value>
        public int MaxLabelWidth
        {
            get { return _lblName.MaximumSize.Width; }
            // Only the width is constrained, and the label's current height is kept. With
            // AutoEllipsis set in the designer, a name wider than this is cut with an ellipsis.
            set { _lblName.MaximumSize = new Size(value, _lblName.Height); }
        }

        /// <summary>
        /// Gets or sets the width of the min label. Is used in the layout engine to determine the appropriate width of the actual label.
        /// </summary>
        /// <value>
        /// The width of the min label.
        /// </value>
        public int MinLabelWidth
        {
            get { return _lblName.MinimumSize.Width; }
            // Keeps the current label height, so only the width acts as a floor for the name
            // column.
            set { _lblName.MinimumSize = new Size(value, _lblName.Height); }
        }

        /// <summary>
        /// Gets or sets the min width of the data control.
        /// </summary>
        /// <value>
        /// The min width of the data control.
        /// </value>
        public int MinDataControlWidth
        {
            get { return _hLabelBox.MinimumSize.Width; }
            // DataControlSize never reports less than this width.
            set { _hLabelBox.MinimumSize = new Size(value, _hLabelBox.Height); }
        }
        /// <summary>
        /// Gets the size of the name control.
        /// </summary>
        /// <value>
        /// The size of the name control.
        /// </value>
        public Size NameSize
        {

            get
            {

                Size size;
                SizeF initialSize;

                using (Graphics graphics = this._lblName.CreateGraphics())
                {

                    // This measures the full translated text rather than the label's current
                    // width, so a name shortened by the maximum width still reports its real need.
                    // SizeF.ToSize truncates, so 87.6 becomes 87, and with the 5 pixel margin the
                    // result is 92.
                    initialSize = graphics.MeasureString(this._lblName.Text,
                                      this._lblName.Font);
                    size = initialSize.ToSize();
                    // The height always stays the label's own height (26 in the designer),
                    // whatever the font measures.
                    size = new Size(size.Width + 5, _lblName.Height);

                }

                return size;

            }

        }

        /// <summary>
        /// Gets the size of the data control.
        /// </summary>
        /// <value>
        /// The size of the data control.
        /// </value>
        public Size DataControlSize
        {

            get
            {

                // The box's preferred width is raised to its minimum. For example, a preferred
                // width of 120 with MinDataControlWidth 160 gives 160. The height is the whole
                // row's height, not the box's.
                int width = (int)_hLabelBox.PreferredSize.Width;

                if (width < _hLabelBox.MinimumSize.Width)
                {
                    width = _hLabelBox.MinimumSize.Width;
                }

                return new Size(width, Height);

            }

        }

        /// <summary>
        /// Gets the size of the other control.
        /// </summary>
        /// <value>
        /// The size of the other controls.
        /// </value>
        public Size OtherControlsSize
        {

            get
            {

                int width = 0;

                // Visible reports the effective state, including the parents. The width is
                // therefore 0 while the unit panel is hidden, and also while the row itself is not
                // shown.
                if (_lblUnit.Visible)
                {
                    width = _lblUnit.Width;
                }

                return new Size(width, _pnlUnit.Height);

            }

            set
            {
                // The designer's MaximumSize of 43 x 26 on the unit panel caps any larger size set
                // here.
                _pnlUnit.Size = value;
            }

        }

        #endregion

        #region Public control properties

        /// <summary>
        /// Complete refresh of the parameter control. Uses the current value of the DataObject (CurrentValue) to calculate the new content of the text box.
        /// </summary>
        public void RefreshContent()
        {

            // Rebuilds both the value text and the translated texts from the current data object;
            // Init calls this once.
            UpdateDataContent();
            UpdateTranslations();

        }

        /// <summary>
        /// Gets the position of the parameter name.
        /// </summary>
        /// <value>
        /// The position of the parameter name.
        /// </value>
        public Position NamePosition
        {
            get
            {
                return Position.Left;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the width of the parameter control is fixed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the width is fixed; otherwise, <c>false</c>.
        /// </value>
        public bool IsWidthFixed
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is editable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is editable; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is resettable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is resettable; otherwise, <c>false</c>.
        /// </value>
        public bool IsResettable { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this parameter virtually differs from the device value. Not implemented in an indicator value.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this param is changed; otherwise, <c>false</c>.
        /// </value>
        public bool ParameterChanged
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this parameter contains a unit that it displays with its value.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has a unit; otherwise, <c>false</c>.
        /// </value>
        public bool HasUnit
        {
            get { return _curParameterData != null && _curParameterData is IUnit; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ParameterInfo" /> is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible
        {
            get
            {
                return Visible;
            }
            private set
            {
                Visible = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Checks for changed content of the currently used data object and updates the parameter control with new values if applicable.
        /// </summary>
        /// <param name="curParameterChanges">The cur parameter changes.</param>
        public void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {

        }

        #endregion

        #region control appearance

        #region DataName

        /// <summary>
        /// Gets or sets the color of the data name.
        /// </summary>
        /// <value>
        /// The color of the data name.
        /// </value>
        public Color DataNameColor
        {

            get
            {
                return _lblName.ForeColor;
            }

            set
            {
                _lblName.ForeColor = value;
            }

        }

        /// <summary>
        /// Gets or sets the font of the data name.
        /// </summary>
        /// <value>
        /// The font of the data name.
        /// </value>
        public Font DataNameFont
        {

            get
            {
                return _lblName.Font;
            }

            set
            {
                _lblName.Font = value;
            }

        }

        #endregion

        #region Value

        /// <summary>
        /// Gets or sets the color of the value.
        /// </summary>
        /// <value>
        /// The color of the value.
        /// </value>
        public Color ValueColor
        {

            get
            {
                return this._hLabelBox.TextColor;
            }

            set
            {
                this._hLabelBox.TextColor = value;
            }

        }

        /// <summary>
        /// Gets or sets the font of the value.
        /// </summary>
        /// <value>
        /// The font of the value.
        /// </value>
        public Font ValueFont
        {

            get
            {
                return this._hLabelBox.Font;
            }

            set
            {
                this._hLabelBox.Font = value;
            }

        }

        #endregion

        #region Unit

        /// <summary>
        /// Gets or sets the color of the unit.
        /// </summary>
        /// <value>
        /// The color of the unit in case it is shown.
        /// </value>
        public Color UnitColor
        {

            get
            {
                return _lblUnit.ForeColor;
            }

            set
            {
                _lblUnit.ForeColor = value;
            }

        }

        /// <summary>
        /// Gets or sets the font of the unit.
        /// </summary>
        /// <value>
        /// The font of the unit in case it is shown.
        /// </value>
        public Font UnitFont
        {

            get
            {
                return _lblUnit.Font;
            }

            set
            {
                _lblUnit.Font = value;
            }

        }

        #endregion

        #endregion

        #region dispose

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

        #endregion
    }

}
