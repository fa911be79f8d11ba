/*
 * Renders an info card for a found device: a grey gradient caption bar over a grid of label/value
 * rows for the device, plus an optional second column of patient data. Assigning
 * ModelOfFoundDevice passes its DeviceIdentity on, and that setter caches formatted display
 * strings and chooses 3 or 5 rows. Assigning PatientModelOfFoundDevice caches the patient strings
 * and chooses 1 or 2 columns. OnPaint and MinimumSize read only these cached strings and counts,
 * the label texts set by the caller and the fonts from InitializeDesign, so models and labels must
 * be assigned before either gives meaningful output. Painting goes to an off-screen bitmap, and
 * DrawDevInfoRowText places each row, shrinking the label and value areas when they do not fit the
 * column.
 */
using CommunicationLayer.DeviceIdentity;
using DomainModel;
using easySET.Properties;
using ExchangeData.Enums;
using System.ComponentModel;
using easySET.LookupTablesXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace easySET.Views.StartMenuViews.DevSearchView

{
    public partial class FoundDeviceInfo : System.Windows.Forms.UserControl
    {
        #region Field

        /// <summary>
        /// Kept so the getter can return it; the device rows come from its DeviceIdentity, taken
        /// over when the model is assigned.
        /// </summary>
        private IDomainModel _deviceModel;
        /// <summary>
        /// Read only by ReadOutPatientData; layout and painting use just the three strings
        /// extracted from it.
        /// </summary>
        private IDomainModel _patientModel;
        /// <summary>
        /// Left margin of each column's text, and also the gap between the widest label and the
        /// value column in DrawDevInfoRowText and in the MinimumSize estimate.
        /// </summary>
        private const int TextLeftOffset = 10;
        /// <summary>
        /// Pixels left between the bottom of a row's text and the grid line or control edge below
        /// it.
        /// </summary>
        private const int InfoTextBottomOffset = 4;
        /// <summary>
        /// Height of the gradient caption bar at the top; data rows are positioned separately,
        /// counted upward from the bottom edge.
        /// </summary>
        private const int DevInfoTableCaptionHeight = 35;
        /// <summary>
        /// Each data row is 30 pixels high, so MinimumSize gives a height of 35 + 3 * 30 = 125 with
        /// three rows and 35 + 5 * 30 = 185 with five.
        /// </summary>
        private const int DevInfoTableRowHeight = 30;
        private ExchangeData.DeviceIdentity.IDeviceIdentity _deviceIdentity;
        /// <summary>
        /// 3 for name, serial and firmware; SetIdentityValues raises it to 5 when room and bed rows
        /// apply. It drives the horizontal grid lines, every row's vertical position and the
        /// minimum height.
        /// </summary>
        private int _rowCount = 3;
        /// <summary>
        /// 1 for device data only, 2 when any patient string is non-empty; set by
        /// CheckForPatientDataVisibility and used to split the width into columns.
        /// </summary>
        private int _columnCount = 1;
        /// <summary>
        /// Patient strings cached by ReadOutPatientData; when all three are empty the patient
        /// column is hidden.
        /// </summary>
        private string _patNameData = string.Empty;
        private string _patIdData = string.Empty;
        private string _patBdayData = string.Empty;
        /// <summary>
        /// Display strings cached by SetIdentityValues, so painting and size measurement never read
        /// the identity directly; all become empty when the identity is null.
        /// </summary>
        private string _deviceNameExternValue = string.Empty;
        private string _serialNumberValue = string.Empty;
        private string _firmwareVersionValue = string.Empty;
        private string _roomNumberValue = string.Empty;
        private string _bedNumberValue = string.Empty;

        #endregion Field

        #region Properties

        /// <summary>
        /// Überschrift für gefundenes Gerät.
        /// </summary>
        public string DeviceInfo { private get; set; }

        /// <summary>
        /// Text für den Gerätenamen.
        /// </summary>
        public string DevNameText { private get; set; }
        /// <summary>
        /// Text für die Seriennummer des Geräts.
        /// </summary>
        public string DevSerialText { private get; set; }
        /// <summary>
        /// Text für die Softwareversion des Geräts.
        /// </summary>
        public string DevSversionText { private get; set; }
        /// <summary>
        /// Text für die Zimmernummer, an welcher das Gerät angeschlossen wurde.
        /// </summary>
        public string DevRoomNumberText { private get; set; }
        /// <summary>
        /// Text für die Bettnummer, an welcher das Gerät angeschlossen wurde.
        /// </summary>
        public string DevBedNumberText { private get; set; }

        /// <summary>
        /// Überschrift für Patientendaten.
        /// </summary>
        public string PatDataHeadline { private get; set; }
        /// <summary>
        /// Text für den Namen des Patienten, an welchem das Gerät angeschlossen wurde.
        /// </summary>
        public string PatNameText { private get; set; }
        /// <summary>
        /// Text für die Patientenidentifikationsnummer des Patient, an welchem das Gerät angeschlossen wurde.
        /// </summary>
        public string PatIdText { private get; set; }
        /// <summary>
        /// Text für das Geburtsdatum des Patient, an welchem das Gerät angeschlossen wurde.
        /// </summary>
        public string PatBdayText { private get; set; }

        /// <summary>
        /// Ermittelte Geräteinformationen.
        /// </summary>
        public ExchangeData.DeviceIdentity.IDeviceIdentity DeviceIdentity
        {
            get { return _deviceIdentity; }
            set
            {
                // Stored first because SetIdentityValues reads the identity back through this
                // property.
                _deviceIdentity = value;
                // This setter does not call Invalidate; code that assigns it directly has to
                // trigger the repaint itself, as ModelOfFoundDevice does.
                SetIdentityValues();
            }
        }

        /// <summary>
        /// Objekt, welches das Gerät modelliert.
        /// </summary>
        public IDomainModel ModelOfFoundDevice
        {
            get { return _deviceModel; }
            set
            {
                _deviceModel = value;
                // A null model yields a null identity, which empties all device strings and resets
                // the row count to 3.
                DeviceIdentity = _deviceModel?.DeviceIdentity;
                Invalidate();
            }
        }
        /// <summary>
        /// Objekt, welches den Patient modelliert.
        /// </summary>
        public IDomainModel PatientModelOfFoundDevice
        {
            get { return _patientModel; }
            set
            {
                _patientModel = value;
                // ReadOutPatientData must run first, because CheckForPatientDataVisibility picks
                // the column count from the freshly read strings; in reverse order the count would
                // reflect the previous patient.
                ReadOutPatientData();
                CheckForPatientDataVisibility();
                Invalidate();
            }
        }
        
        /// <summary>
        /// Mindestgröße für dieses Steuerelement.
        /// </summary>
        public Size MinimumSize
        {
            get
            {
                // Computed anew on every read from the current strings, fonts and counts; nothing
                // is stored.
                int maxTextWidth=0;
                int textHeight;

                using (Graphics g = CreateGraphics())
                {
                    // Values count at half their measured width and labels (below) at a third, so
                    // the result is a compact estimate rather than the full text width; when space
                    // is short at paint time, the text is trimmed with an ellipsis.
                    int devNameTextWidth = ((int)g.MeasureString(_deviceNameExternValue, DeviceInfoFont).Width) / 2;
                    int devSerialTextWidth = ((int)g.MeasureString(_serialNumberValue, DeviceInfoFont).Width) / 2;
                    int devFirmwareTextWidth = ((int)g.MeasureString(_firmwareVersionValue, DeviceInfoFont).Width) / 2;
                    int roomNrTextWidth = ((int)g.MeasureString(_roomNumberValue, DeviceInfoFont).Width) / 2;
                    int bedNrTextWidth = ((int)g.MeasureString(_bedNumberValue, DeviceInfoFont).Width) / 2;

                    // One candidate per device row plus the caption, each being TextLeftOffset
                    // plus the scaled label plus the scaled value. Room and bed count even when
                    // only three rows are shown. Example: a label 90 wide and a value 100 wide
                    // give 10 + 30 + 50 = 90.
                    var textWidths = new System.Collections.Generic.List<int>
                    {
                        TextLeftOffset +
                        ((int) g.MeasureString(DeviceInfo, HeadlineFont).Width)/3,

                        TextLeftOffset +
                        ((int) g.MeasureString(DevNameText + ":", DeviceSignifierInfoFont).Width)/3 +
                        devNameTextWidth,

                        TextLeftOffset +
                        ((int) g.MeasureString(DevSerialText + ":", DeviceSignifierInfoFont).Width)/3 +
                        devSerialTextWidth,

                        TextLeftOffset +
                        ((int) g.MeasureString(DevSversionText + ":", DeviceSignifierInfoFont).Width)/3 +
                        devFirmwareTextWidth,

                        TextLeftOffset +
                        ((int) g.MeasureString(DevRoomNumberText + ":", DeviceSignifierInfoFont).Width)/3 +
                        roomNrTextWidth,

                        TextLeftOffset +
                        ((int) g.MeasureString(DevBedNumberText + ":", DeviceSignifierInfoFont).Width)/3 +
                        bedNrTextWidth
                    };

                    // Patient candidates are added only when the patient column is shown; the name
                    // value enters at its full width, while ID and birthday values are halved.
                    if (_columnCount > 1)
                    {
                        textWidths.AddRange(new System.Collections.Generic.List<int>
                        {
                            TextLeftOffset +
                            ((int) g.MeasureString(PatDataHeadline, HeadlineFont).Width)/3,

                            TextLeftOffset +
                            ((int) g.MeasureString(PatNameText + ":", DeviceSignifierInfoFont).Width)/3 +
                            ((int) g.MeasureString(_patNameData, DeviceInfoFont).Width),
                            
                            TextLeftOffset +
                            ((int) g.MeasureString(PatIdText + ":", DeviceSignifierInfoFont).Width)/3 +
                            ((int) g.MeasureString(_patIdData, DeviceInfoFont).Width)/2,
                            
                            TextLeftOffset +
                            ((int) g.MeasureString(PatBdayText + ":", DeviceSignifierInfoFont).Width)/3 +
                            ((int) g.MeasureString(_patBdayData, DeviceInfoFont).Width)/2
                        });
                    }

                    // Takes the largest candidate; it stays 0 only if every measured text is empty
                    // and every offset is dropped, which TextLeftOffset prevents.
                    foreach (int textWidth in textWidths)
                    {
                        if (maxTextWidth < textWidth)
                            maxTextWidth = textWidth;
                    }

                    // Every column is given the width of the widest single row, e.g. 90 * 2 = 180
                    // when patient data is shown.
                    maxTextWidth = (maxTextWidth)*_columnCount;
                }

                // Height covers the caption plus the current number of rows, 125 or 185.
                textHeight = DevInfoTableCaptionHeight + _rowCount * DevInfoTableRowHeight;
                
                return new Size(maxTextWidth, textHeight);
            }
        }

        /// <summary>
        /// Designer-visible appearance settings; InitializeDesign assigns theme values to them, and
        /// all drawing and measuring reads them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftart von der Überschrift.")]
        public Font HeadlineFont { get; set; }
        
        /// <summary>
        /// Used only for the caption texts of both columns in DrawDevInfoRowText.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe vom Text.")]
        public Color HeadlineColor { get; set; }

        /// <summary>
        /// Font for row labels; the caption uses HeadlineFont instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftart vom Hinweistext.")]
        public Font DeviceSignifierInfoFont { get; set; }

        /// <summary>
        /// Font for row values, both when drawing and in the MinimumSize estimate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftart vom Hinweistext.")]
        public Font DeviceInfoFont { get; set; }

        /// <summary>
        /// Colour of label and value text in the data rows.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe vom Text.")]
        public Color DeviceInfoColor { get; set; }

        #endregion Properties

        #region Construction Destruction

        /// <summary>
        /// Konstruktor zur Instanzierung einer FoundDeviceInfo.
        /// </summary>
        public FoundDeviceInfo()
        {

            // InitializeDesign must follow so the fonts exist before any measurement or paint;
            // Graphics.MeasureString throws on a null font.
            InitializeComponent();
            InitializeDesign();
        }
        #endregion Construction Destruction

        #region Methods

        /// <summary>
        /// The headline and the label fonts use the same semi-bold theme face; values use the
        /// regular one.
        /// </summary>
        private void InitializeDesign()
        {
            HeadlineFont = EasySetTheme.SegoeUiSemiBold10;
            HeadlineColor = EasySetTheme.White;
            DeviceSignifierInfoFont = EasySetTheme.SegoeUiSemiBold10;
            DeviceInfoFont = EasySetTheme.SegoeUiRegular10;
            DeviceInfoColor=EasySetTheme.DarkGrey;
        }

        /// <summary>
        /// Objekt-daten löschen und das UserControl neu zeichnen.
        /// </summary>
        public void Clear()
        {
            // Going through the property setters also empties the cached device strings and resets
            // the row count, not just the reference.
            ModelOfFoundDevice = null;
            // Re-reads the patient strings from a null model and recomputes the column count from
            // them.
            PatientModelOfFoundDevice = null;
            Invalidate();
        }

        private void SetIdentityValues()
        {
           // Reset on every assignment so that five rows from an earlier online identity do not
           // persist.
           _rowCount = 3;
            if (DeviceIdentity != null)
            {
                _deviceNameExternValue = DeviceIdentity.DeviceNameExtern;
                _serialNumberValue = DeviceIdentity.SerialNumber;
                // FirmwareVersion is treated as thousandths: 12345 becomes "12.345", always with
                // three decimals and a point regardless of the UI culture.
                _firmwareVersionValue = (DeviceIdentity.FirmwareVersion/1000.0f).ToString("0.000", CultureInfo.InvariantCulture);

                var iTlv = DeviceIdentity as ExchangeData.DeviceIdentity.ITlvDeviceIdentity;
                decimal distributionVersion;
                // For a TLV identity, the DistributionVersion string replaces the computed text,
                // but only if it parses as a decimal under the current culture; otherwise the
                // computed firmware text stays.
                if (iTlv != null && decimal.TryParse(iTlv.DistributionVersion, out distributionVersion))
                {
                    _firmwareVersionValue = iTlv.DistributionVersion;
                }

                var devIdenOnline = DeviceIdentity as IDeviceIdentityOnline;
                // Room and bed appear only for an online identity on an RsStandard connection that
                // is not Ethernet over USB; this is the only path to five rows.
                if (devIdenOnline != null && (devIdenOnline.ConnectionType == ExchangeData.DeviceIdentity.ConnectionType.RsStandard && !devIdenOnline.IsEthernetOverUsb))
                {
                    _roomNumberValue = devIdenOnline.RoomNumber;
                    _bedNumberValue = devIdenOnline.BedNumber;
                    _rowCount = 5;
                }
            }
            else
            {
                // A null identity clears every string, including room and bed, so painting shows
                // empty values.
                _deviceNameExternValue = string.Empty;
                _serialNumberValue = string.Empty;
                _firmwareVersionValue = string.Empty;
                _roomNumberValue = string.Empty;
                _bedNumberValue = string.Empty;
            }
        }
        
        private void ReadOutPatientData()
        {
            // Last name, personal number and birthday are fetched as display strings from the
            // patient model.
            _patNameData = ParameterValueTransformation.GetCustomPatientStringOf(_patientModel, DataName.DnPatLastName);
            _patIdData = ParameterValueTransformation.GetCustomPatientStringOf(_patientModel, DataName.DnPatPersonalNumber);
            _patBdayData = ParameterValueTransformation.GetCustomPatientStringOf(_patientModel, DataName.DnPatBirthday);
        }

        private void CheckForPatientDataVisibility()
        {
            // Example: only a birthday present gives 2 columns; all three empty gives 1. The check
            // compares exactly against string.Empty.
            _columnCount =  _patNameData == string.Empty && _patIdData == string.Empty && _patBdayData == string.Empty? 1 : 2;
        }

        #region Painting

        /// <summary>
        /// Rise the Paint event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            // Everything is drawn into a bitmap the size of the control and copied to the screen
            // in one step, so the white background, caption and text appear together.
            using (var memBitmap = new Bitmap(Width, Height))
            {
                using (var g = Graphics.FromImage(memBitmap))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;

                    g.Clear(Color.White);

                    // The caption spans the full width and the top 35 pixels of the drawing area.
                    var capRect = new RectangleF(g.VisibleClipBounds.X, g.VisibleClipBounds.Y,
                        g.VisibleClipBounds.Width, DevInfoTableCaptionHeight);

                    // A vertical gradient from dark grey at the top to a lighter grey at the
                    // bottom of the caption.
                    using (var caption = new LinearGradientBrush(capRect, Color.FromArgb(53, 53, 53),
                        Color.FromArgb(102, 102, 102), LinearGradientMode.Vertical))
                    {
                        g.FillRegion(caption, new Region(capRect));
                    }

                    // With two columns each takes half the width, e.g. 268 / 2 = 134; the patient
                    // column starts at this x.
                    var colWidth = g.VisibleClipBounds.Width/_columnCount;

                    using (var pen = new Pen(Color.FromArgb(181, 181, 181), 1))
                    {
                        // Only inner separators are drawn, starting below the caption: one line
                        // for two columns, none for one.
                        for (int col = 1; col < _columnCount; col++)
                        {
                            g.DrawLine(pen, new Point((int) (col*colWidth),
                                (int) (g.VisibleClipBounds.Top + DevInfoTableCaptionHeight)), new Point((int) (col*colWidth),
                                    (int) g.VisibleClipBounds.Bottom));
                        }

                        // Horizontal lines are counted up from the bottom edge, so rows stay
                        // anchored to the bottom and any extra height becomes a gap under the
                        // caption. At height 151 with three rows, lines fall at y 121 and 91.
                        for (int row = 1; row < _rowCount; row++)
                        {
                            g.DrawLine(pen,
                                new Point((int) g.VisibleClipBounds.Left,
                                    (int) (g.VisibleClipBounds.Bottom - row*DevInfoTableRowHeight)),
                                new Point((int) g.VisibleClipBounds.Right,
                                    (int) (g.VisibleClipBounds.Bottom - row*DevInfoTableRowHeight)));
                        }
                    }
                    // Widest device label, measured without the colon and including the caption;
                    // DrawDevInfoRowText starts each value at this offset so the values line up.
                    var maxTextWidthInColOne = 0.0f;

                    // Fortlaufend alle Signfier-Texte einzeichnen und dabei den maximal notwendigen Bereich ermitteln
                    var textWidth = g.MeasureString(DeviceInfo, HeadlineFont).Width;
                    if (textWidth>maxTextWidthInColOne)
                        maxTextWidthInColOne = textWidth;

                    textWidth = g.MeasureString(DevNameText, DeviceSignifierInfoFont).Width;
                    if (textWidth > maxTextWidthInColOne)
                        maxTextWidthInColOne = textWidth;

                    textWidth = g.MeasureString(DevSerialText, DeviceSignifierInfoFont).Width;
                    if (textWidth > maxTextWidthInColOne)
                        maxTextWidthInColOne = textWidth;

                    textWidth = g.MeasureString(DevSversionText, DeviceSignifierInfoFont).Width;
                    if (textWidth > maxTextWidthInColOne)
                       maxTextWidthInColOne = textWidth;

                    textWidth = g.MeasureString(DevRoomNumberText, DeviceSignifierInfoFont).Width;
                    if (textWidth > maxTextWidthInColOne)
                        maxTextWidthInColOne = textWidth;

                    textWidth = g.MeasureString(DevBedNumberText, DeviceSignifierInfoFont).Width;
                    if (textWidth > maxTextWidthInColOne)
                        maxTextWidthInColOne = textWidth;

                    // Zeilenweise einzeichnen
                    var yPointerPos = (DevInfoTableCaptionHeight +
                        g.MeasureString(DeviceInfo, HeadlineFont).Height)/2;
                    // Caption text bottom is placed at (35 + text height) / 2, e.g. (35 + 19) / 2
                    // = 27, so a 19-pixel line spans 8 to 27, centred in the bar.
                    DrawDevInfoRowText(colWidth, maxTextWidthInColOne, TextLeftOffset, yPointerPos, DeviceInfo,
                        true, string.Empty, g);

                    // Row i's text bottom sits at Bottom - (rowCount - i) * 30 - 4, 4 pixels above
                    // the line closing that row. With 3 rows at height 151, the name row ends at
                    // 151 - 60 - 4 = 87.
                    yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 1)*DevInfoTableRowHeight -
                                  InfoTextBottomOffset;
                    DrawDevInfoRowText(colWidth, maxTextWidthInColOne, TextLeftOffset, yPointerPos, DevNameText + ":",
                        false,
                        _deviceNameExternValue, g);

                    yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 2)*DevInfoTableRowHeight -
                                  InfoTextBottomOffset;
                    DrawDevInfoRowText(colWidth, maxTextWidthInColOne, TextLeftOffset, yPointerPos, DevSerialText + ":",
                        false,
                        _serialNumberValue, g);

                    yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 3)*DevInfoTableRowHeight -
                                  InfoTextBottomOffset;
                    // With three rows this is the last row, so its text bottom lands at Bottom -
                    // 4.
                    DrawDevInfoRowText(colWidth, maxTextWidthInColOne, TextLeftOffset, yPointerPos,
                        DevSversionText + ":", false, _firmwareVersionValue, g);


                    // Room and bed rows are drawn only when SetIdentityValues chose five rows;
                    // they then end at Bottom - 34 and Bottom - 4.
                    if (_rowCount > 3)
                    {
                        yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 4)*DevInfoTableRowHeight -
                                      InfoTextBottomOffset;
                        DrawDevInfoRowText(colWidth, maxTextWidthInColOne, TextLeftOffset, yPointerPos,
                            DevRoomNumberText + ":", false, _roomNumberValue, g);

                        yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 5)*DevInfoTableRowHeight -
                                      InfoTextBottomOffset;
                        DrawDevInfoRowText(colWidth, maxTextWidthInColOne, TextLeftOffset, yPointerPos,
                            DevBedNumberText + ":", false, _bedNumberValue, g);
                    }

                    // The patient column repeats the device-column steps with its own widest
                    // label, shifted right by one column width.
                    if(_columnCount>1)
                        {
                            maxTextWidthInColOne = 0.0f; //Rücksetzen der max. benötigten Breite von Columns.
                            // Fortlaufend alle Signfier-Texte für ggf. vorhandene Patientendaten einzeichnen und dabei den maximal notwendigen Bereich ermitteln
                            textWidth = g.MeasureString(PatDataHeadline, HeadlineFont).Width;
                            if (textWidth>maxTextWidthInColOne)
                                maxTextWidthInColOne = textWidth;

                            textWidth = g.MeasureString(PatNameText, DeviceSignifierInfoFont).Width;
                            if (textWidth > maxTextWidthInColOne)
                                maxTextWidthInColOne = textWidth;

                            textWidth = g.MeasureString(PatIdText, DeviceSignifierInfoFont).Width;
                            if (textWidth > maxTextWidthInColOne)
                                maxTextWidthInColOne = textWidth;

                            textWidth = g.MeasureString(PatBdayText, DeviceSignifierInfoFont).Width;
                            if (textWidth > maxTextWidthInColOne)
                                maxTextWidthInColOne = textWidth;

                            // Zeilenweise von hier an einzeichnen
                            yPointerPos = (DevInfoTableCaptionHeight +
                                           g.MeasureString(PatDataHeadline, HeadlineFont).Height)/2;
                            // Patient name, ID and birthday share the vertical positions of the
                            // first three device rows, so with five rows the last two patient
                            // cells stay empty.
                            DrawDevInfoRowText(colWidth, maxTextWidthInColOne, colWidth + TextLeftOffset, yPointerPos, 
                                PatDataHeadline, true, string.Empty, g);

                            yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 1)*DevInfoTableRowHeight -
                                          InfoTextBottomOffset;
                            DrawDevInfoRowText(colWidth, maxTextWidthInColOne, colWidth + TextLeftOffset, yPointerPos, PatNameText + ":",
                                false, _patNameData, g);

                            yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 2)*DevInfoTableRowHeight -
                                          InfoTextBottomOffset;
                            DrawDevInfoRowText(colWidth, maxTextWidthInColOne, colWidth + TextLeftOffset, yPointerPos, PatIdText + ":",
                                false, _patIdData, g);

                            yPointerPos = g.VisibleClipBounds.Bottom - (_rowCount - 3)*DevInfoTableRowHeight -
                                          InfoTextBottomOffset;
                            DrawDevInfoRowText(colWidth, maxTextWidthInColOne, colWidth + TextLeftOffset, yPointerPos, PatBdayText + ":",
                                false, _patBdayData, g);
                        }
                }
                // Copies the finished bitmap onto the control in one draw call.
                e.Graphics.DrawImage(memBitmap, new Point(0, 0));
             }


        }

        /// <summary>
        /// Draws one label and its value with both text bottoms at yPosition; for a headline only
        /// the label is drawn, in HeadlineFont and HeadlineColor, and dataText is ignored.
        /// </summary>
        private void DrawDevInfoRowText(float colWidth, float maxSignifierTextWidth, float xPosition, float yPosition, string signifierText,
            bool isHeadline, string dataText, Graphics g)
        {

            // Each text area is made 3 pixels wider than the measured string.
            var dataTextWidth = g.MeasureString(dataText, DeviceInfoFont).Width +3;
            var dataTextHeight= g.MeasureString(dataText, DeviceInfoFont).Height;
            float signifierTextWidth, signifierTextHeight;
            if (isHeadline)
            {
                signifierTextWidth = g.MeasureString(signifierText, HeadlineFont).Width +3;
                signifierTextHeight = g.MeasureString(signifierText, HeadlineFont).Height;
            }
            else
            {
                signifierTextWidth = g.MeasureString(signifierText, DeviceSignifierInfoFont).Width + 3;
                signifierTextHeight = g.MeasureString(signifierText, DeviceSignifierInfoFont).Height;
            }

            // The rectangle's top is yPosition minus the text height, which makes yPosition the
            // bottom edge of the text.
            var signifierTextArea = new RectangleF(xPosition, yPosition - signifierTextHeight,
                signifierTextWidth, signifierTextHeight);

            // By default the value starts after the widest label plus TextLeftOffset, which keeps
            // the values of one column aligned.
            var dataTextArea = new RectangleF(xPosition + maxSignifierTextWidth + TextLeftOffset, 
                yPosition - dataTextHeight, 
                dataTextWidth, dataTextHeight);

            // Sind in dieser Columne zwei spaltenweise Informationstexte vorhanden wird hier der Platz darauf passend zugewiesen.
            if ((2 * TextLeftOffset + maxSignifierTextWidth + dataTextWidth) > colWidth)
            {
                // Reached when margins, widest label and value exceed the column. If even a third
                // of this label plus the value overflows, the label is cut to a third; otherwise
                // the label gets what the value leaves. Example, colWidth 134, value 60, label 70:
                // 10 + 23.3 + 60 fits, so the label area becomes 134 - 70 = 64.
                if ((TextLeftOffset + signifierTextWidth/3 + dataTextWidth) > colWidth)
                {
                    // In diese Zeile darf nur noch ein Drittel der Columnenbreite ausgenutzt werden
                    signifierTextArea.Width /= 3;
                    // Example, colWidth 134, label 90 cut to 30, value 130: 10 + 30 + 65 = 105
                    // fits, so the value gets 134 - 40 = 94; only if even half the value overflows
                    // is its area halved.
                    if ((TextLeftOffset + signifierTextArea.Width + dataTextArea.Width / 2) > colWidth)
                        // In diese Zeile darf von der noch verfügbaren Columnenbreite nur hälftig genutzt werden.
                        dataTextArea.Width /= 2;
                    else
                        // In diese Zeile darf das ganze noch verbleibende Columnenbreite genutzt werden.
                        dataTextArea.Width = colWidth - (TextLeftOffset + signifierTextArea.Width);
                }
                else
                {
                    // In diese Zeile darf das ganze noch verbleibende Columnenbreite genutzt werden.
                    signifierTextArea.Width = colWidth - (TextLeftOffset + dataTextArea.Width);
                }

                // Once shrunk, the value follows directly after the label area instead of at the
                // aligned value column.
                dataTextArea.X = xPosition + signifierTextArea.Width;
            }

            // EllipsisCharacter trimming ends text that does not fit its area with an ellipsis.
            var sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Near;
            using (sf)
            {
                //Die Linie dient zur Bestimmung der Textfarbe. Hier legt man die Textfarbe fest.
                using (var p = new Pen(DeviceInfoColor, 1))
                {
                    // The text colour comes from the pen's Brush: DeviceInfoColor for rows,
                    // switched to HeadlineColor for the caption.
                    if (isHeadline)
                    {
                        //set HeadlineColor for the brush
                        p.Color = HeadlineColor;
                        g.DrawString(signifierText, HeadlineFont, p.Brush, signifierTextArea, sf);
                    }
                    else
                    {
                        // Label and value use separate fonts and are drawn into their own areas,
                        // both top-aligned.
                        g.DrawString(signifierText, DeviceSignifierInfoFont, p.Brush, signifierTextArea, sf);
                        g.DrawString(dataText, DeviceInfoFont, p.Brush, dataTextArea, sf);
                    }
                }
            }
        }
        #endregion Painting

        #endregion Methods
    }
}
