using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using easySET.Views.ParameterViews.ParameterControls;
using easySET.Properties;
using DorneMex.LayoutControls;

namespace easySET.Views.RibbonControls
{
    public class RibbonSingleCombo : UserControl
    {
        // Textfeldpositionierungen
        private const int RibbonControlTextLine =8;
        private const int RibbonControlControlLine = 28;

        private System.ComponentModel.IContainer components;
        public OpenDoorsCombo RibbonCombo;

        private string _comboText = string.Empty;
        private Size _comboTextSize = new Size(10,10);

        private bool _isEnabled = true;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Normale Textfarbe.")]
        public Color NormalTextColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Disabled Textfarbe.")]
        public Color DisabledTextColor { get; set; }

        private Color _textColor = EasySetTheme.LightGrey;

        /// <summary>
        /// Setzt oder liest das Anzeigetext hinter der ComboBox im Ribbon Control.
        /// </summary>
        public string ComboText
        {
            get { return _comboText; }
            set
            {
                _comboText = value;
                ResizeToContent();
            }
        }

        /// <summary>
        /// Setzt den aktivierungsstatus der ComboBox im Ribbon Control.
        /// </summary>
        public bool Enabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RibbonCombo.Enabled = _isEnabled;
                _textColor = _isEnabled == true ? NormalTextColor : DisabledTextColor;
            }
        }

        public RibbonSingleCombo()
        {
            InitializeComponent();

            // Bilder zuweisen
            SetComboBackgroundImages();

            // Layout initialisieren
            InitializeDesign();
        }

        private void InitializeDesign()
        {
            Font = EasySetTheme.SegoeUiRegular10;
            NormalTextColor = EasySetTheme.LightGrey;
            DisabledTextColor = EasySetTheme.NormalGrey;
            RibbonCombo.EnabledBackColor = Color.Transparent;
            RibbonCombo.DisabledBackColor = Color.Transparent;
        }

        /// <summary>
        /// Setzt die Comboboxen unter Verwendung der uebergebenen Combo-Bilder.
        /// </summary>
        private void SetComboBackgroundImages()
        {
            var imageDictionary = new Dictionary<HControlImageName, Image>{
                {HControlImageName.LeftRollover, Resources.Ribbon_Settings_ComboRollover},
                {HControlImageName.LeftRolloverInactive, Resources.Ribbon_Settings_ComboRolloverInactive},
                {HControlImageName.Rollover, Resources.Ribbon_Settings_ComboRollover},
                {HControlImageName.Normal, Resources.Ribbon_Settings_ComboNormal},
                {HControlImageName.Inactive, Resources.Ribbon_Settings_ComboInactive},
                {HControlImageName.LeftInactive, Resources.Ribbon_Settings_ComboLeftInactive},
                {HControlImageName.CenterInactive, Resources.Ribbon_Settings_ComboCenterInactive},
                {HControlImageName.RightInactive, Resources.Ribbon_Settings_ComboRightInactive},
                {HControlImageName.Left, Resources.Ribbon_Settings_ComboLeft},
                {HControlImageName.Center, Resources.Ribbon_Settings_ComboCenter},
                {HControlImageName.Right, Resources.Ribbon_Settings_ComboRight},
                {HControlImageName.LeftActive, Resources.Ribbon_Settings_ComboLeftActive},
                {HControlImageName.CenterActive, Resources.Ribbon_Settings_ComboCenterActive},
                {HControlImageName.RightActive, Resources.Ribbon_Settings_ComboRightActive}};
            RibbonCombo.SetBackGroundImages(imageDictionary);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            if(_comboText != string.Empty)
            {
                // Text malen
                // 0 - Default Text
                string[] strings = _comboText.Split(new string[]{"$#1"}, StringSplitOptions.None);
                float x = (Width - _comboTextSize.Width) / 2f;
                int y = this.Height - RibbonControlTextLine - _comboTextSize.Height;
                graphics.DrawString(strings[0], this.Font, new SolidBrush(_textColor), x, y);

                // 1 - TLV-Status-Image und dahinter Text
                if(strings.Length > 1)
                {
                    x += graphics.MeasureString(strings[0], Font).Width;

                    Image status = Resources.ActiveStatus;
                    graphics.DrawImage(status, (int)x, 2 + y + (_comboTextSize.Height - status.Height) / 2, status.Width, status.Height);

                    x += status.Width;
                    graphics.DrawString(strings[1], this.Font, new SolidBrush(_textColor), x, y);
                }
            }

            // Horizontale Linie
            Image separator = Resources.Ribbon_Separator;
            graphics.DrawImage(separator, this.Width - separator.Width, 0, separator.Width, separator.Height);
        }

        /// <summary>
        /// Passt die Combobox an die Groesse der Texte an bzw. stellt sicher, dass das Ribbon-Control als Ganzes nicht 
        /// schmäler angezeigt wird, als es die Combo verschreibt.
        /// </summary>
        private void ResizeToContent()
        {
            using (Graphics graphics = this.CreateGraphics())
            {
                _comboTextSize = graphics.MeasureString(_comboText, this.Font).ToSize();
                int totalComboWidth = _comboTextSize.Width + 24;
                if(totalComboWidth > RibbonCombo.Width)
                {
                    Width = totalComboWidth + 24;
                }
                else
                {
                    Width = RibbonCombo.Width + 24;
                }
                RibbonCombo.Location = new Point((Width - RibbonCombo.Width) / 2, MinimumSize.Height - RibbonControlControlLine - RibbonCombo.Height);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            RibbonCombo = new OpenDoorsCombo();
            SuspendLayout();
            // 
            // RibbonCombo
            // 
            RibbonCombo.BackColor = System.Drawing.Color.Transparent;
            RibbonCombo.EnabledTextColor = System.Drawing.Color.FromArgb(( (int)(((byte)( 147 )))), ( (int)(((byte)( 147 )))), ( (int)(((byte)( 147 )))));
            RibbonCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RibbonCombo.Location = new System.Drawing.Point(9, 26);
            RibbonCombo.Margin = new System.Windows.Forms.Padding(0);
            RibbonCombo.Name = "RibbonCombo";
            RibbonCombo.SelectedIndex = -1;
            RibbonCombo.Size = new System.Drawing.Size(181, 26);
            RibbonCombo.TabIndex = 5;
            RibbonCombo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RibbonSingleCombo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(RibbonCombo);
            DoubleBuffered = true;
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(0, 85);
            Name = "RibbonSingleCombo";
            Size = new System.Drawing.Size(200, 85);
            ResumeLayout(false);
        }
    }
}
