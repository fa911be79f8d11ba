using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using easySET.Properties;
using DorneMex.LayoutControls;

namespace easySET.Views.RibbonControls
{
    public class RibbonComboSet : UserControl
    {
        private System.ComponentModel.IContainer components;
        public DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo Combo1;
        public DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo Combo2;

        private string _comboName1 = string.Empty;
        private string _comboName2 = string.Empty;

        public string ComboName1
        {
            get { return _comboName1; }
            set
            {
                _comboName1 = value;
                ResetComboPosition();
            }
        }

        public string ComboName2
        {
            get { return _comboName2; }
            set
            {
                _comboName2 = value;
                ResetComboPosition();
            }
        }

        private bool _isEnabled = true;

        public bool Enabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                Combo1.Enabled = _isEnabled;
                Combo2.Enabled = _isEnabled;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Normale Textfarbe.")]
        public Color NormalTextColor { get; set; }
        public RibbonComboSet()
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
        }

        /// <summary>
        /// Setzt die Comboboxen unter Verwendung der uebergebenen Combo-Bilder.
        /// </summary>
        private void SetComboBackgroundImages()
        {
            var imageDictionary = new Dictionary<HControlImageName, Image>
                {{HControlImageName.Inactive, Resources.Ribbon_Settings_ComboInactive},
                    {HControlImageName.LeftRollover, Resources.Ribbon_Settings_ComboRollover},
                    {HControlImageName.LeftRolloverInactive, Resources.Ribbon_Settings_ComboRolloverInactive},
                    {
                        HControlImageName.Rollover, Resources.Ribbon_Settings_ComboRollover
                    },
                    {HControlImageName.Normal, Resources.Ribbon_Settings_ComboNormal},
                    {HControlImageName.LeftInactive, Resources.Ribbon_Settings_ComboLeftInactive},
                            {HControlImageName.CenterInactive, Resources.Ribbon_Settings_ComboCenterInactive},
                            {HControlImageName.RightInactive, Resources.Ribbon_Settings_ComboRightInactive},
                            {HControlImageName.Left, Resources.Ribbon_Settings_ComboLeft},
                            {HControlImageName.Center, Resources.Ribbon_Settings_ComboCenter},
                            {HControlImageName.Right, Resources.Ribbon_Settings_ComboRight},
                            {HControlImageName.LeftActive, Resources.Ribbon_Settings_ComboLeftActive},
                            {HControlImageName.CenterActive, Resources.Ribbon_Settings_ComboCenterActive},
                            {
                                HControlImageName.RightActive
                              , Resources.Ribbon_Settings_ComboRightActive
                            }};
            Combo1.SetBackGroundImages(imageDictionary);
            Combo2.SetBackGroundImages(imageDictionary);
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Label1
            SizeF containerSize = new SizeF(Width / 2f, Height / 2f);
            if(_comboName1 != string.Empty)
            {
                RectangleF labelContainer = new RectangleF(new PointF(0, 0), graphics.MeasureString(_comboName1, Font, containerSize));
                labelContainer.X = (Width / 2f - labelContainer.Width) / 2f;
                labelContainer.Y = (Height / 2f - labelContainer.Height) / 2f;
                graphics.DrawString(_comboName1, Font, new SolidBrush(NormalTextColor), labelContainer);
            }
            if(_comboName2 != string.Empty)
            {
                // Label2
                RectangleF labelContainer2 = new RectangleF(new PointF(0, 0), graphics.MeasureString(_comboName2, Font, containerSize));
                labelContainer2.X = (Width / 2f - labelContainer2.Width) / 2f;
                labelContainer2.Y = (Height / 2f - labelContainer2.Height) / 2f + Height / 2f;
                graphics.DrawString(_comboName2, Font, new SolidBrush(NormalTextColor), labelContainer2);
            }
            // Horizontale Linie
            Image separator = Resources.Ribbon_Separator;
            graphics.DrawImage(separator, Width - separator.Width, 0, separator.Width, separator.Height);
        }

        /// <summary>
        /// Justiert die Positionierung der Combobox mit veraenderten ComboTextNamen und anderer Control-Groesse.
        /// </summary>
        private void ResetComboPosition()
        {
            // Combo-Box Breite anpassen
            if(_comboName1 != string.Empty)
            {
                Combo1.Width = Width / 2 - 24;
            }
            if(_comboName2 != string.Empty)
            {
                Combo2.Width = Width / 2 - 24;
            }

            // Combo-Box Position neu ermitteln
            int y1 = (Height / 2 - Combo1.Height) / 2;
            int y2 = y1;
            int y3 = Height / 2 + y1;

            int positionX1;
            if(_comboName1 != string.Empty)
            {
                positionX1 = Width / 2 + (Width / 2 - Combo1.Width) / 2;
            }
            else
            {
                positionX1 = (Width - Combo1.Width) / 2;
            }
            int positionX2;
            if(_comboName2 != string.Empty)
            {
                positionX2 = Width / 2 + (Width / 2 - Combo1.Width) / 2;
            }
            else
            {
                positionX2 = (Width - Combo1.Width) / 2;
            }
            Combo1.Location = new Point(positionX1, y2);
            Combo2.Location = new Point(positionX2, y3);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Combo1 = new DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo();
            Combo2 = new DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo();
            SuspendLayout();
            // 
            // Combo1
            // 
            Combo1.BackColor = System.Drawing.Color.Transparent;
            Combo1.EnabledTextColor = System.Drawing.Color.FromArgb(( (int)(((byte)( 147 )))), ( (int)(((byte)( 147 )))), ( (int)(((byte)( 147 )))));
            Combo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Combo1.Location = new System.Drawing.Point(120, 11);
            Combo1.Margin = new System.Windows.Forms.Padding(0);
            Combo1.Name = "Combo1";
            Combo1.SelectedIndex = -1;
            Combo1.Size = new System.Drawing.Size(161, 26);
            Combo1.TabIndex = 0;
            Combo1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Combo2
            // 
            Combo2.BackColor = System.Drawing.Color.Transparent;
            Combo2.EnabledTextColor = System.Drawing.Color.FromArgb(( (int)(((byte)( 147 )))), ( (int)(((byte)( 147 )))), ( (int)(((byte)( 147 )))));
            Combo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Combo2.Location = new System.Drawing.Point(120, 48);
            Combo2.Margin = new System.Windows.Forms.Padding(0);
            Combo2.Name = "Combo2";
            Combo2.SelectedIndex = -1;
            Combo2.Size = new System.Drawing.Size(161, 26);
            Combo2.TabIndex = 1;
            Combo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RibbonComboSet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(Combo2);
            Controls.Add(Combo1);
            DoubleBuffered = true;
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(300, 85);
            Name = "RibbonComboSet";
            Size = new System.Drawing.Size(300, 85);
            ResumeLayout(false);
        }
    }
}
