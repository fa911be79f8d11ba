/*
 * One entry in the list of found devices. It shows the device picture, name, test-mode, connection
 * and room texts, version and source, and a red info message. The constructor derives the fixed
 * texts from the IDeviceIdentity and classifies support. UpdateInfoMessages rebuilds the changing
 * texts whenever support, the session state, connection occupancy or the language changes.
 * CreateDeviceModel builds the domain model and starts its parameter read; the model's success or
 * failure events are re-raised with this panel as sender. OnPaint records where the info message
 * lies, and the mouse handlers use that area to turn an outdated-firmware message into a link that
 * opens an update manual.
 */
using ExchangeData.DeviceIdentity;

using TaldaLix.Translation;

using easySET.Properties;

using log4net;

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DomainModel;

using CommunicationLayer.DeviceIdentity;

namespace easySET.Views.StartMenuViews.DevSearchView
{
	using System.ComponentModel;

	using DomainModel.Events;

	using ExchangeData.EventArgs;

    /// <summary>
    /// ein Element für die Gefundenen Geräte Liste
    /// </summary>
    public class FoundDevicePanel : UserControl
    {
        /// <summary>
        /// Theme fonts and colour are fixed per instance; MinimumSize and OnPaint measure with the
        /// same fonts, so the reported size matches the drawn layout.
        /// </summary>
        private readonly Font _headlineFont = EasySetTheme.SegoeUiSemiBold10;
        private readonly Font _deviceInfoFont = EasySetTheme.SegoeUiRegular8;
        private readonly Font _deviceInfoFontUnderline = EasySetTheme.SegoeUiRegular8Underline;

        private readonly Color _textColor = EasySetTheme.DarkGrey;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Selection state: when selected, the gradient background and the right-hand arrow are
        /// drawn.
        /// </summary>
        private bool _isActive;
        private bool _sessionOpen;
        private bool _isHovered;

        private readonly string _devName;
        private readonly string _versionText;
        private readonly string _sourceText;
        /// <summary>
        /// These four texts are reset and refilled by every UpdateInfoMessages call.
        /// </summary>
        private string _testMode;
        private string _connectedText;
        private string _roomNumberText;
        private string _infoMessage;
        /// <summary>
        /// Written during OnPaint and read by MouseMove for hit testing, so it describes the last
        /// painted layout.
        /// </summary>
        private RectangleF _curInfoMessageRect = new RectangleF(0,0,0,0);
        /// <summary>
        /// Only when this is set do mouse moves over the info message show a hand cursor and
        /// underline it.
        /// </summary>
        private bool _suggestFirmwareUpdate;
        /// <summary>
        /// Set by MouseMove while the cursor is over the message; a click opens a manual only while
        /// it is set.
        /// </summary>
        private bool _showLinkText;

        /// <summary>
        /// May be null for device names with no picture; OnPaint then leaves the picture area
        /// empty.
        /// </summary>
        private readonly Image _devicePic;
        private readonly Image _arrowPic = Resources.Arrow_DevInfo;

        private IContainer components;

        /// <summary>
        /// Re-raised from the device model's initialisation events with this panel as sender.
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> DeviceModelInitialized;

        public event EventHandler<InitialisationFailedEventArgs> DeviceModelInitFailed;

        public IDeviceIdentity DeviceIdentity { get; }

        /// <summary>
        /// ModelController vom Gerät
        /// </summary>
        public IDomainModel DeviceModel { get; private set; }

        /// <summary>
        /// ModelController vom Patienten
        /// </summary>
        public IDomainModel PatientModel { get; private set; }

		public event EventHandler<EventArgs> ContentChanged;

        private const int PositionGap = 10;

        private const int TextLeftOffset = 90;

        /// <summary>
        /// Vertical paddings and row gaps shared by MinimumSize and OnPaint; change them together.
        /// </summary>
        private const int TopTextPadding = 16;
        private const int BottomTextPadding = 16;

        private const int SpaceBetweenFirstAndSecondRow = 7;
        private const int SpaceBetweenSecondAndThirdRow = 7;

        /// <summary>
        /// Ermittelt die Minimum-Größe aller Texte der Geräteinformation
        /// </summary>
        public Size MinimumSize
        {
            get
            {
                int width;
                int height;
                // Measured on an image: CreateGraphics would make the panel's window before its parent's.
                using (var textscaling = Graphics.FromImage(new Bitmap(1, 1)))
                {
                    // Space not used by text: the left text offset, the arrow, plus a 20 px
                    // reserve.
                    var notTextWidth = TextLeftOffset
                                       + _arrowPic.Width
                                       + 20;
                    // Row one mirrors the paint layout: name, 10 px, test mode, 10 px, connection
                    // text.
                    var rowSizeOne = textscaling.MeasureString(_devName, _headlineFont).Width + 10 + textscaling.MeasureString(_testMode, _deviceInfoFont).Width + 10 + textscaling.MeasureString(_connectedText, _deviceInfoFont).Width;
                    var rowSizeTwo = textscaling.MeasureString(_versionText, _deviceInfoFont).Width + textscaling.MeasureString(_sourceText, _deviceInfoFont).Width;
                    var longestRow = rowSizeOne > rowSizeTwo ? rowSizeOne : rowSizeTwo;
                    width = notTextWidth + (int)longestRow;
                    // The info message wraps at the current width, so a narrower panel yields a
                    // taller message and a greater minimum height.
                    var infoMessageHeight = textscaling.MeasureString(_infoMessage, _deviceInfoFont, MaxWidthOfNotSupportedText).Height;
                    // Example: headline font 19, info font 13 and a two-line message of 26 give 16
                    // + 19 + 7 + 13 + 7 + 26 + 16 = 104.
                    height = TopTextPadding + _headlineFont.Height + SpaceBetweenFirstAndSecondRow + _deviceInfoFont.Height + SpaceBetweenSecondAndThirdRow + (int)infoMessageHeight + BottomTextPadding;
                }

                return new Size(width, height);
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isActive;
            }

            // Repaints at once so the selection highlight and arrow follow the value.
            set
            {
                _isActive = value;
                Refresh();
            }
        }

        public bool IsDeviceSessionOpen
        {
            get
            {
                return this._sessionOpen;
            }
            // Rebuilds the texts so "Connected" replaces or clears the occupied/connected line
            // before repainting.
            set
            {
                _sessionOpen = value;
                this.UpdateInfoMessages();
                this.Refresh();
            }
        }

        /// <summary>
        /// Set by the model's success event and cleared by its failure event or by rebuilding the
        /// model.
        /// </summary>
        public bool IsOnlineModelParametersInitialized { get; private set; }

        public bool IsOfflineDevice { get; }

        /// <summary>
        /// Width available to the wrapped info message. Example: width 400 and a 20 px arrow give
        /// 400 - 10 - 20 - 10 - 90 = 270.
        /// </summary>
        private int MaxWidthOfNotSupportedText => Width
                                                  - PositionGap
                                                  - _arrowPic.Width
                                                  - PositionGap
                                                  - TextLeftOffset;

        public DeviceSupport DeviceSupport { get; private set; }

        public FoundDevicePanel(IDeviceIdentity curDeviceIdentity)
        {
            InitializeComponent();

            DeviceIdentity = curDeviceIdentity;
            if (DeviceIdentity is IDeviceIdentityOnline identityOnline)
            {
                // Occupancy changes from the connection checker trigger a rebuild of the
                // connection text. Removing the handler before adding it leaves only one
                // subscription from this panel on that event.
                if (identityOnline.Communication?.CommunicationEvents != null)
                {
                    identityOnline.Communication.CommunicationEvents.ConnectionCheckerOccupationChanged -= this.CommunicationEvents_OnConnectionCheckerOccupationChanged;
                    identityOnline.Communication.CommunicationEvents.ConnectionCheckerOccupationChanged += this.CommunicationEvents_OnConnectionCheckerOccupationChanged;
                }
            }

            _devName = curDeviceIdentity.DeviceNameExtern;
            var pDeviceIdentity = curDeviceIdentity as ITlvDeviceIdentity;
            // The firmware version is stored in thousandths. Example: 1234 gives 1.234, formatted
            // with invariant culture as "1.234".
            var version = (float)curDeviceIdentity.FirmwareVersion / 1000;
            _versionText = version.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
            // A distribution version that parses as a decimal in the current culture replaces the
            // firmware version text.
            if (pDeviceIdentity != null && decimal.TryParse(pDeviceIdentity.DistributionVersion, out _))
            {
                _versionText = pDeviceIdentity.DistributionVersion;
            }

            _sourceText = curDeviceIdentity.Source;
            // The source line depends on the connection: USB and Ethernet over USB show "USB",
            // other Ethernet shows "IP: " before the source, and file-like targets show the root
            // of their path.
            if (curDeviceIdentity.ConnectionType == ConnectionType.Usb)
            {
                _sourceText = "USB";
            }
            else if (curDeviceIdentity.ConnectionType == ConnectionType.Ethernet)
            {
                var eth = this.DeviceIdentity as IDeviceIdentityOnline;
                if (eth != null && eth.IsEthernetOverUsb)
                {
                    _sourceText = "USB";
                }
                else
                {
                    _sourceText = "IP: " + _sourceText;
                }
            }
            else if (curDeviceIdentity.ConnectionType == ConnectionType.VirtualPrinter || curDeviceIdentity.ConnectionType == ConnectionType.BmpFile)
            {
                // Example: a source of C:\out\scan.bmp shows "C:\".
                _sourceText = new DirectoryInfo(curDeviceIdentity.Source).Root.Name;
            }

            _devicePic = GetDevicePicOf(curDeviceIdentity.DeviceName);
            // Decides which message UpdateInfoMessages shows; CreateDeviceModel can still
            // downgrade it to NotSupported.
            DeviceSupport = DeviceSupportChecker.CheckDeviceSupport(curDeviceIdentity);
            IsOfflineDevice = !(DeviceIdentity is IDeviceIdentityOnline);
            ResizeRedraw = true; // Ansonsten wird im Resize-Modus bzw. ctrl.Top geändert die Position falsch gezeichnet

            // A language change re-translates the status texts.
            Properties.Settings.Default.PropertyChanged += this.On_Settings_PropertyChanged;
            this.UpdateInfoMessages();
        }

        /// <summary>
        /// The previous model is torn down first and its disposable identity is disposed, then a
        /// new model is built. Its events are hooked before the parameter read starts, so an early
        /// success or failure is not missed. If building fails, the device is marked not supported.
        /// </summary>
        public void CreateDeviceModel()
        {
            if (DeviceIdentity == null)
            {
                return;
            }

            // Unhooking the old model stops its late initialisation events from reaching this
            // panel.
            if (DeviceModel != null)
            {
                (DeviceModel.DeviceIdentity as IDisposable)?.Dispose();
                IsOnlineModelParametersInitialized = false;
                DeviceModel.InitialisationSuccessful -= this.On_DeviceModel_InitializationSuccessful;
                DeviceModel.InitialisationFailed -= this.On_DeviceModel_InitializationFailed;
                DeviceModel = null;
            }

            try
            {
                Log.Debug("Gerätemodell erstellen");
                DeviceModel = DomainFactory.CreateDeviceModel(DeviceIdentity, false);
            }
            catch (Exception ex)
            {
                // The error is logged and also shown to the user. DeviceModel stays null, so the
                // branch below marks the device not supported.
                Log.Error("Fehler beim Gerätemodell erstellen. " + ex);
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }

            if (DeviceModel != null)
            {
                this.DeviceModel.InitialisationSuccessful += this.On_DeviceModel_InitializationSuccessful;
                this.DeviceModel.InitialisationFailed += this.On_DeviceModel_InitializationFailed;
                if (DeviceModel is DomainModel.ModelController controller)
                {
                    // Only a ModelController starts the initial parameter read; the outcome
                    // arrives through the two handlers hooked above.
                    controller.ReadParameterForInit();
                }

                Log.Debug("Das Gerätemodell wurde erstellt.");
            }
            else
            {
                Log.Debug("Gerätemodell nicht erstellt. Gerät wird nicht unterstützt.");
                DeviceSupport = DeviceSupport.NotSupported;
            }

            // Refreshes the texts because DeviceSupport may have changed.
            this.UpdateInfoMessages();
        }

        public void CreatePatientModel()
        {
            if (DeviceIdentity == null)
            {
                return;
            }

            if (PatientModel != null)
            {
                PatientModel = null;
            }

            // Replaces any previous patient model with the provider's device-specific one.
            PatientModel = LookupTablesXml.PatientDataProvider.Instance.GetDeviceSpecificPatientModel(DeviceIdentity);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Everything is drawn on an off-screen bitmap and copied to the screen in one step at
            // the end.
            using (var img = new Bitmap(Width, Height))
            {
                using (var gfx = Graphics.FromImage(img))
                {
                    gfx.Clear(Color.White);

                    // Hovered or selected entries get a vertical grey gradient over the whole
                    // visible area.
                    if (_isHovered || _isActive)
                    {
                        using (var brush1 = new System.Drawing.Drawing2D.LinearGradientBrush(gfx.VisibleClipBounds, Color.FromArgb(200, 200, 200), Color.FromArgb(236, 236, 236), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                        {
                            gfx.FillRegion(brush1, new Region(gfx.VisibleClipBounds));
                        }
                    }

                    // A separator along the top edge, stopping 5 px short of the right side.
                    using (var pen = new Pen(Color.FromArgb(181, 181, 181), 1))
                    {
                        gfx.DrawLine(
                            pen,
                            new PointF(gfx.VisibleClipBounds.Left, gfx.VisibleClipBounds.Top),
                            new PointF(gfx.VisibleClipBounds.Right - 5, gfx.VisibleClipBounds.Top));
                    }

                    if (_devicePic != null)
                    {
                        gfx.DrawImage(_devicePic, PositionGap, (Height - _devicePic.Height) / 2, _devicePic.Width, _devicePic.Height);
                    }

                    // The arrow marks only the selected entry, but its width is always reserved on
                    // the right.
                    if (_arrowPic != null && _isActive)
                    {
                        gfx.DrawImage(_arrowPic, Width - _arrowPic.Width - PositionGap, (Height - _arrowPic.Height) / 2, _arrowPic.Width, _arrowPic.Height);
                    }

                    using (var writer = new Pen(_textColor, 1))
                    {
                        //draw the 3 texts:
                        var curInformationPostY = TopTextPadding + _headlineFont.Height;
                        EasySetTheme.DrawBaseString(gfx, _devName, _headlineFont, writer.Brush, TextLeftOffset, curInformationPostY);

                        //die Testmode auf das erste Label dranhängen
                        var testmodeOffset = gfx.MeasureString(_devName, _headlineFont).Width;
                        using (Brush brush = new SolidBrush(EasySetTheme.Orange))
                        {
                            // Example: at x 90 with a 120 px name, the test mode starts at 90 +
                            // 120 + 10 = 220.
                            EasySetTheme.DrawBaseString(gfx, _testMode, _deviceInfoFont, brush, (int)(TextLeftOffset + testmodeOffset + 10), curInformationPostY);
                        }

                        //die Connected auf das erste Label anch hinter der Testmode dranhängen
                        var connectedMessageOffset = gfx.MeasureString(_testMode, _deviceInfoFont).Width + 10;
                        using (Brush brush = new SolidBrush(EasySetTheme.Green))
                        {
                            // Continuing the example: a 60 px test-mode text puts the connection
                            // text at 90 + 120 + 70 + 10 = 290.
                            EasySetTheme.DrawBaseString(gfx, _connectedText, _deviceInfoFont, brush, (int)(TextLeftOffset + testmodeOffset + connectedMessageOffset + 10), curInformationPostY);
                        }

                        // die Raumnummer rechts ausrichtet:
                        var rightBalanced = _arrowPic == null ? 0 : _arrowPic.Width;
                        var offsetRoomNumber = gfx.MeasureString(_roomNumberText, _deviceInfoFont).Width + 10;
                        // Right-aligned in front of the arrow: right edge minus arrow width minus
                        // (text width + 10).
                        EasySetTheme.DrawBaseString(gfx, _roomNumberText, _deviceInfoFont, writer.Brush, (int)(gfx.VisibleClipBounds.Right - rightBalanced - offsetRoomNumber), curInformationPostY);

                        // Row two moves down by the row gap plus the info font height; version on
                        // the left, source right-aligned like the room number.
                        curInformationPostY = curInformationPostY + SpaceBetweenFirstAndSecondRow + _deviceInfoFont.Height;
                        EasySetTheme.DrawBaseString(gfx, _versionText, _deviceInfoFont, writer.Brush, TextLeftOffset, curInformationPostY);
                        var offsetSource = gfx.MeasureString(_sourceText, _deviceInfoFont).Width + 10;
                        EasySetTheme.DrawBaseString(gfx, _sourceText, _deviceInfoFont, writer.Brush, (int)(gfx.VisibleClipBounds.Right - rightBalanced - offsetSource), curInformationPostY);

                        // Row three starts only the row gap below row two's position.
                        curInformationPostY = curInformationPostY + SpaceBetweenSecondAndThirdRow;
                        // Drawn only when UpdateInfoMessages set a message.
                        if (_infoMessage != string.Empty)
                        {
                            // The wrap box is up to 300 px tall; storing it lets MouseMove test
                            // whether the cursor is over the message.
                            this._curInfoMessageRect = new RectangleF(TextLeftOffset, curInformationPostY, MaxWidthOfNotSupportedText, 300f);
                            using (Brush brush = new SolidBrush(EasySetTheme.Red))
                            {
                                // Underlined while the cursor is over a message that acts as a
                                // link.
                                gfx.DrawString(_infoMessage, this._showLinkText ? this._deviceInfoFontUnderline : _deviceInfoFont, brush, this._curInfoMessageRect);
                            }
                        }
                    }

                    e.Graphics.DrawImage(img, new Point(0, 0));
                }
            }
        }

        private void OnFoundDevice_Resize(object sender, EventArgs e)
        {
            // Height follows the minimum height for the new width, since the wrapped info message
            // depends on Width.
            Height = MinimumSize.Height;
        }

		/// <summary>
		/// This is an eventhandler that is called when settings changed. Very simple in use, if a setting is required, just add it to the
		/// subscribed list.
		/// </summary>
		/// <param name="sender">the settings instance that changed</param>
		/// <param name="e">the event describing the changed setting</param>
		private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the language setting matters here; other setting changes are ignored.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                this.UpdateInfoMessages();
            }
        }

		/// <summary>
		/// The panel, not the model, becomes the sender for subscribers.
		/// </summary>
		private void On_DeviceModel_InitializationSuccessful(object sender, ParameterChangedEventArgs e)
        {
            this.IsOnlineModelParametersInitialized = true;
            this.DeviceModelInitialized?.Invoke(this, e);
        }

		private void On_DeviceModel_InitializationFailed(object sender, InitialisationFailedEventArgs e)
        {
            this.IsOnlineModelParametersInitialized = false;
            this.DeviceModelInitFailed?.Invoke(this, e);
        }

		private void FoundDevice_MouseEnter(object sender, EventArgs e)
        {
            _isHovered = true;
            Refresh();
        }

		/// <summary>
		/// Leaving the panel also ends any link hover state from MouseMove.
		/// </summary>
		private void FoundDevice_MouseLeave(object sender, EventArgs e)
        {
            this._isHovered = false;
            this.Cursor = Cursors.Default;
            this._showLinkText = false;
            Refresh();
        }

		/// <summary>
		/// Only firmware-update messages react to the mouse. MouseMove hit-tests the cursor against
		/// the message area from the last paint, switches cursor and underline, and invalidates so
		/// the underline redraws.
		/// </summary>
		private void FoundDevicePanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this._suggestFirmwareUpdate)
            {
                return;
            }

            // do we have to show the icon anyway?
            if (this._curInfoMessageRect.Contains(this.PointToClient(Cursor.Position)))
            {
                this.Cursor = new Cursor(Resources.hand_finger.Handle);
                this._showLinkText = true;
            }
            else
            {
                this.Cursor = Cursors.Default;
                this._showLinkText = false;
            }

            // just refresh the control:
            this.Invalidate();
        }

		/// <summary>
		/// _showLinkText is true only while the cursor is over an active link, so clicks elsewhere
		/// do nothing.
		/// </summary>
		private void FoundDevicePanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (this._showLinkText)
            {
                this.UpdateManualsClicked();
            }
        }

        private void CommunicationEvents_OnConnectionCheckerOccupationChanged(object sender, EventArgs<bool> e)
        {
            this.UpdateInfoMessages();
        }

        /// <summary>
        /// Every text is cleared first, so a state that no longer applies leaves nothing behind.
        /// Test mode, not supported and outdated firmware are mutually exclusive. The connection
        /// text applies only to online identities, with an open session taking precedence over an
        /// occupied connection.
        /// </summary>
        private void UpdateInfoMessages()
        {
            this._testMode = string.Empty;
            this._infoMessage = string.Empty;
            this._connectedText = string.Empty;
            this._roomNumberText = string.Empty;
            this._suggestFirmwareUpdate = false;

            if (this.DeviceSupport == DeviceSupport.TestMode)
            {
                this._testMode = TranslationProvider.GetTranslation(TranslationEntryId.TestMode);
            }
            else if (this.DeviceSupport == DeviceSupport.NotSupported)
            {
                this._infoMessage = TranslationProvider.GetTranslation(TranslationEntryId.NotSupported);
            }
            else if (this.DeviceSupport == DeviceSupport.NoFirmwareSupport)
            {
                // Only this device group turns the outdated-firmware message into a clickable
                // manual link.
                if (this.DeviceIdentity.GroupName == DeviceGroupName.Point2) // only usable for POINT devices here:
                {
                    this._suggestFirmwareUpdate = true;
                }

                this._infoMessage = TranslationProvider.GetTranslation(TranslationEntryId.NotSupportedOutdatedFirmware);
            }

            // Offline identities never show a connection or room text.
            if (this.DeviceIdentity is IDeviceIdentityOnline onlineIdentity)
            {
                if (this._sessionOpen)
                {
                    this._connectedText = TranslationProvider.GetTranslation(TranslationEntryId.Connected);
                }
                else if (onlineIdentity.IsConnectionOccupied)
                {
                    this._connectedText = TranslationProvider.GetTranslation(TranslationEntryId.Occupied);
                }

                this._roomNumberText = onlineIdentity.RoomNumber;
            }

	        // Invalidate, not Refresh, so the repaint waits for the next paint cycle.
	        this.Invalidate();
        }

        /// <summary>
        /// Maps a device name to its picture; several variants share one image, and any unlisted
        /// name returns null.
        /// </summary>
        private static Image GetDevicePicOf(DeviceName groupName)
        {
            switch (groupName)
            {
                case DeviceName.UNKNOWN:
                    return Resources.unbekanntes_geraet_gefunden;
                case DeviceName.GROUP_POINT2:
                    return Resources.point_2;
                case DeviceName.CARAT_I:
                    return Resources.CARATI;
                case DeviceName.CARAT_II:
                    return Resources.CARATII;
                case DeviceName.TREND_II:
                    return Resources.TREND_II;
                case DeviceName.CARAT_PRO:
                    return Resources.CARAT_pro;
                case DeviceName.CARAT_I_PRO:
                    return Resources.CARAT_I_pro;
                case DeviceName.CARAT_II_PRO:
                    return Resources.CARAT_II_pro;
                case DeviceName.LAVI:
                case DeviceName.LAVI_D15:
                case DeviceName.LAVI_NON_IMAGING:
                    return Resources.LAVI;
                case DeviceName.LAVI_50:
                    return Resources.LAVI_50;

                case DeviceName.TREND_III:
                case DeviceName.TREND_III_EASY_PLUS:
                case DeviceName.TREND_III_PLUS:
                case DeviceName.TREND_III_PRO:
                case DeviceName.TREND_III_ICARE:
                case DeviceName.TREND_III_ICARE_ACTIVE:
                    return Resources.TREND_III;
                default:
                    return null;
            }
        }

        private void UpdateManualsClicked()
        {
            var pdfFiles = new FileInfo[0];
            // A relative path, so the search runs in the process's current working directory.
            var programDir = new DirectoryInfo(@".\");
            var pathToLaviGermanUpdateManual = string.Empty;
            var pathToLaviEnglishUpdateManual = string.Empty;

            if (programDir.Exists)
            {
                pdfFiles = programDir.GetFiles("*.pdf");
            }
            else
            {
                Log.ErrorFormat("Error: No program directory found! ");
            }

            if (pdfFiles.Length == 0)
            {
                Log.ErrorFormat("No help files found in " + programDir.FullName, MethodBase.GetCurrentMethod());
            }
            else
            {
                // Scans the PDFs for two exact file names, one German and one English update
                // manual; a missing file leaves its path empty.
                for (var i = 0; i <= pdfFiles.Length - 1; i++)
                {
                    if (pdfFiles[i].Name == "LAVI_Updateanleitung_DEU.pdf")
                    {
                        pathToLaviGermanUpdateManual = pdfFiles[i].FullName;
                    }
                    if (pdfFiles[i].Name == "LAVI_Updateanleitung_ENG.pdf")
                    {
                        pathToLaviEnglishUpdateManual = pdfFiles[i].FullName;
                    }
                }
            }

            // The manual opens only for this group, in German when German is the current language
            // and in English otherwise. Nothing opens if the matching file was not found.
            if (this.DeviceIdentity.GroupName == DeviceGroupName.Point2)
            {
                if (TranslationProvider.CurrentLanguage == ThreeLetterIsoId.deu)
                {
                    if (pathToLaviGermanUpdateManual != string.Empty)
                    {
                        Process.Start(pathToLaviGermanUpdateManual);                                                            // opens pdf file
                    }
                }
                else if (pathToLaviEnglishUpdateManual != string.Empty)
                {
                    Process.Start(pathToLaviEnglishUpdateManual);                                                            // opens pdf file
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: attaches the mouse and resize handlers, which drive hover, link and
        /// height behaviour.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.Name = "FoundDevicePanel";
            this.Size = new Size(266, 50);
            this.MouseClick += new MouseEventHandler(this.FoundDevicePanel_MouseClick);
            this.MouseEnter += new EventHandler(this.FoundDevice_MouseEnter);
            this.MouseLeave += new EventHandler(this.FoundDevice_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.FoundDevicePanel_MouseMove);
            this.Resize += new EventHandler(this.OnFoundDevice_Resize);
            this.ResumeLayout(false);
        }
    }
}
