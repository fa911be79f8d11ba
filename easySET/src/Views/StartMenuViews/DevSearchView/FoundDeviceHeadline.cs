/*
 * Custom-drawn header for the list of found devices: it paints a bold headline and, below it, a
 * count line, and hosts a port combo on its right edge. Each write-only setter stores its value
 * and calls Refresh, so the next paint shows it. CountDevicesInfo builds the count line from the
 * count, the singular or plural text and the optional search text. OnPaint and GetMinTextsize both
 * use that line, so the reported MinimumSize matches what is drawn. The Resize handler keeps the
 * combo pinned to the right edge and centred vertically.
 */
using System.Drawing;
using System.Windows.Forms;

using DorneMex.LayoutControls.QuatenoCheckedCombo;

using System;
using System.ComponentModel;

namespace easySET.Views.StartMenuViews.DevSearchView
{
    /// <summary>
    /// Überschrift der Liste mit gefundenen Geräten. Zeigt Info-Text und Anzahl aktiv oder deaktiviert Liste mit verfügbaren Anschlüssen
    /// </summary>
    public class FoundDeviceHeadline : UserControl
    {
        /// <summary>
        /// Exactly 1 selects the singular text; every other value, including 0 and negatives,
        /// selects the plural text.
        /// </summary>
        private int _cntOfFoundDevices;
        private bool _loadingIsAktive;
        /// <summary>
        /// Left margin of both text lines; MinimumSize adds it twice, so the text keeps the same
        /// margin on both sides.
        /// </summary>
        private const int LeftOffset = 10;
        /// <summary>
        /// Gap between the port combo and the control's right edge, used both when placing the
        /// combo and when sizing.
        /// </summary>
        private const int RightOffset = 20;

        private string _headlineText;
        private string _foundDevCntTextPlural;
        private string _foundDevCntTextSingular;
        private string _activeSearchText;

        private IContainer components;

        /// <summary>
        /// Created hidden in InitializeComponent; MinimumSize counts its width only while it is
        /// Visible.
        /// </summary>
        public QuatenoCheckedCombo CheckedComboPorts;

        /// <summary>
        /// Ändert den Text in der Headline
        /// </summary>
        public string Text
        {
            // Write-only: the headline can be changed but not read back through this property.
            set
            {
                this._headlineText = value;
                Refresh();
            }
        }

        /// <summary>
        /// Ändert den Plural-Text unten links
        /// </summary>
        public string FoundDevicesText
        {
            set
            {
                _foundDevCntTextPlural = value;
                Refresh();
            }
        }

        /// <summary>
        /// Ändert den SIngular-Text unten links
        /// </summary>
        public string FoundDeviceText
        {
            set
            {
                _foundDevCntTextSingular = value;
                Refresh();
            }
        }

        /// <summary>
        /// Setter für den Text bei aktiver Suche
        /// </summary>
        public string SearchingActiveText
        {
            set
            {
                _activeSearchText = value;
                Refresh();
            }
        }

        /// <summary>
        /// Aktiviert oder Deaktiviert die Anzeige der Aktiven Suche
        /// </summary>
        public bool ShowLoading
        {
            // True appends the active-search text to the count line, for example "3 <plural> -
            // <search text>".
            set
            {
                _loadingIsAktive = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Anzahl der gefundenen Geräte
        /// </summary>
        public int CntOfFoundDevices
        {
            set
            {
                _cntOfFoundDevices = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Gibt die minimale Größe des Textbereichs aus, für Timeline-Resize
        /// </summary>
        public Size MinimumSize
        {
            // Widest text plus both left margins, plus the combo's preferred width and the right
            // gap when it is shown. Example: 150 px of text gives 170; with a visible combo of
            // preferred width 153 the result is 343. The height is the current Height, unchanged.
            get
            {
                var Width = this.GetMinTextsize() + LeftOffset + LeftOffset;
                if (CheckedComboPorts.Visible)
                {
                    Width += CheckedComboPorts.PreferredWidth + RightOffset;
                }
                return new Size(Width, this.Height);
            }
        }


		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Appearance")]
		[Description("Schriftart von der Überschrift.")]
		public Font HeadlineFont { get; set; }

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Appearance")]
		[Description("Schriftfarbe vom Text.")]
		public Color TextColor { get; set; }

		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Appearance")]
		[Description("Schriftart vom Hinweistext.")]
		public Font DeviceInfoFont { get; set; }

		private string CountDevicesInfo
        {
            get
            {
                // Example: count 1 gives "1 " plus the singular text; count 0 gives "0 " plus the
                // plural text.
                var returnValue = _cntOfFoundDevices == 1 ? _cntOfFoundDevices + " " + _foundDevCntTextSingular : _cntOfFoundDevices + " " + _foundDevCntTextPlural;
                if (_loadingIsAktive)
                {
                    returnValue = returnValue + " - " + _activeSearchText;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// The text fields are set to empty after InitializeComponent, so the first paint and
        /// measurement never see a null string.
        /// </summary>
        public FoundDeviceHeadline()
        {
            InitializeComponent();
            InitializeDesign();

            _foundDevCntTextPlural = string.Empty;
            _foundDevCntTextSingular = string.Empty;
            _activeSearchText = string.Empty;
            _headlineText = string.Empty;
            // A resize does not force a repaint; the Resize handler only moves the combo.
            ResizeRedraw = false;
            this._loadingIsAktive = false;
        }

        private void InitializeDesign()
        {
            this.HeadlineFont = EasySetTheme.SegoeUiSemiBold12;
            this.TextColor = EasySetTheme.DarkGrey;
            this.DeviceInfoFont = EasySetTheme.SegoeUiRegular8;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var graphics = e.Graphics;
            graphics.Clear(Color.White);
            using (var pen1 = new Pen(this.TextColor, 1))
            {
                // The headline is centred vertically and then raised by 5 px. Example: Height 65
                // and a text height of 21 give y = (65 - 21) / 2 - 5 = 17.
                graphics.DrawString(_headlineText, this.HeadlineFont, pen1.Brush, LeftOffset, ((Height - graphics.MeasureString(_headlineText, this.HeadlineFont).Height) / 2) - 5);
                // The count line starts below the centre. Example: Height 65 and a line height of
                // 13 give y = (65 + 13) / 2 - 5 = 34.
                graphics.DrawString(CountDevicesInfo, this.DeviceInfoFont, pen1.Brush, LeftOffset, ((Height + graphics.MeasureString(_foundDevCntTextPlural, this.DeviceInfoFont).Height) / 2) - 5);
            }
        }

        private void FoundDeviceHeadline_Resize(object sender, EventArgs e)
        {
            // Right-aligns the combo. Example: width 403 and combo width 153 give x = 403 - 153 -
            // 20 = 230; with height 65 and minimum height 26, y = (65 - 26) / 2 = 19 in integer
            // division.
            var locationX = this.Width - CheckedComboPorts.Width - RightOffset;
            var locationY = (this.Height - CheckedComboPorts.MinimumSize.Height) / 2;
            CheckedComboPorts.Location = new Point(locationX, locationY);
        }

        private int GetMinTextsize()
        {
            int minWidth;

            // CreateGraphics needs the control's window handle, so calling this creates the handle
            // if it does not exist yet.
            using (var textscaling = CreateGraphics())
            {
                // Takes the wider of the two measured lines, each in its own font, and rounds up
                // to whole pixels.
                minWidth = (int)Math.Ceiling(textscaling.MeasureString(_headlineText, this.HeadlineFont).Width > textscaling.MeasureString(CountDevicesInfo, this.DeviceInfoFont).Width
                    ? textscaling.MeasureString(_headlineText, this.HeadlineFont).Width
                    : textscaling.MeasureString(CountDevicesInfo, this.DeviceInfoFont).Width);
            }
            return minWidth;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CheckedComboPorts = new QuatenoCheckedCombo();
            this.SuspendLayout();
            // 
            // CheckedComboPorts
            // 
            this.CheckedComboPorts.BackColor = Color.Transparent;
            this.CheckedComboPorts.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CheckedComboPorts.ItemsBackColor = Color.FromArgb(46, 46, 46);
            this.CheckedComboPorts.ItemsFont = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CheckedComboPorts.ItemsForeColor = Color.White;
            this.CheckedComboPorts.Location = new Point(235, 20);
            this.CheckedComboPorts.Margin = new Padding(0);
            this.CheckedComboPorts.MinimumSize = new Size(0, 26);
            this.CheckedComboPorts.Name = "CheckedComboPorts";
            this.CheckedComboPorts.Size = new Size(153, 26);
            this.CheckedComboPorts.TabIndex = 0;
            this.CheckedComboPorts.TextAlign = ContentAlignment.MiddleRight;
            this.CheckedComboPorts.TextColor = Color.FromArgb(147, 147, 147);
            this.CheckedComboPorts.Visible = false;
            // 
            // FoundDeviceHeadline
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.CheckedComboPorts);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "FoundDeviceHeadline";
            this.Size = new Size(403, 65);
            this.Resize += new EventHandler(this.FoundDeviceHeadline_Resize);
            this.ResumeLayout(false);
        }
    }
}
