/*
 * Draws a one-line status strip left to right: the device text, a user-type icon, a connection
 * icon centred on an online or offline background, and an optional ventilation icon, with a
 * loading bar docked on the right. SetDeviceIdentity is the main entry point: it stores the
 * identity and connection type, then SetConnectionImage and SetDeviceOnlineState derive the images
 * and the connection tooltip text from them. OnPaint records the rectangle of each element it
 * draws, and MouseMove and MouseClick hit-test against those rectangles, so tooltips and the login
 * click only work once a paint has happened. A 50 ms timer blocks new tooltips until the cursor
 * moves away from where the last one was shown. StartProgressLoading or StartEndlessLoading shows
 * the bar at full width, and SetProgress shrinks it only in Progress mode.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DomainModel;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using DorneMex;
using DorneMex.LayoutControls;
using TaldaLix.Translation;
using CommunicationLayer.DeviceIdentity;
using easySET.UserManagement;
using easySET.Views.StartMenuViews.LoginView;
using easySET.Properties;

namespace easySET.Views
{
    public partial class ViewFeedLine : HFeedLine
    {
        #region Properties and Attributes

        public string DeviceTextToolTip { get; set; }
        public string ServiceTextToolTip { get; set; }
        public string VentilationStatusToolTip { get; set; }

        public string DeviceText
        {
            // Write-only; Invalidate makes the next paint measure and draw the new text and move
            // the icons after it.
            set { _deviceText = value; Invalidate(); }
        }
        public UserType UserType
        {
            set
            {
                _userType = value;
                // Service and ServiceIntern share one icon, and any value not listed falls back to
                // the standard icon, so _userTypeImage is never null after this setter.
                switch (_userType)
                {
                    case UserType.Normal:
                        _userTypeImage = Resources.Statusleiste_Benutzer_Standard;
                        break;
                    case UserType.Service:
                    case UserType.ServiceIntern:
                        _userTypeImage = Resources.Statusleiste_Benutzer_Service;
                        break;
                    case UserType.Intern:
                        _userTypeImage = Resources.Statusleiste_Benutzer_Intern;
                        break;
                    default:
                        _userTypeImage = Resources.Statusleiste_Benutzer_Standard;
                        break;
                }
                Invalidate();
            }
        }
        private string OldText
        {
            // Reads and writes both take _lockOldText, so the property is read and written under a
            // lock.
            get { lock (_lockOldText) { return _oldText; } }
            set { lock (_lockOldText) { _oldText = value; } }
        }
        private LoadingType LoadingType
        {
            get { lock (_lockLoadingType) return _loadingType; }
            set { lock (_lockLoadingType) _loadingType = value; }
        }
        public bool Loading { get; set; }
        public string LoadingBarText
        {
            set { LblLoadingBar.Text = value; }
        }
        private int Progress
        {
            set
            {
                lock (_lockProgress)
                {
                    // Clamps to 0..100: for example -5 is stored as 0 and 150 as 100.
                    if (value < 0) { _progress = 0; return; }
                    if (value > 100) { _progress = 100; return; }
                    _progress = value;
                }
            }
        }
        public VentilationStatus VentilationStatus
        {
            set
            {
                _ventilationStatus = value;
                // NotAvailable and DisableMeasurement clear the icon, which makes OnPaint reset
                // the ventilation hover area; a value not listed here leaves the previous image in
                // place.
                switch (_ventilationStatus)
                {
                    case VentilationStatus.NotAvailable:
                    case VentilationStatus.DisableMeasurement:
                        _ventilationStatusImage = null;
                        break;
                    case VentilationStatus.Ventilation:
                        _ventilationStatusImage = Resources.Geblaese;
                        break;
                }
                // Refresh repaints at once, unlike the Invalidate calls in the other setters.
                Refresh();
            }
        }
        private readonly Color _deviceTextColor = EasySetTheme.White;

        private readonly object _lockProgress = new object();
        private readonly object _lockLoadingType = new object();
        private double _progress;
        private LoadingType _loadingType;

        /// <summary>
        /// Defaults shown before any identity is set: standard user icon, red background and file
        /// icon.
        /// </summary>
        private Image _userTypeImage = Resources.Statusleiste_Benutzer_Standard;
        private Image _onlineImage = Resources.Statusleiste_Anschluss_Hintergrund_Rot;
        private Image _connectionTypeImage = Resources.Statusleiste_Anschlusssymbol_Datei;

        private Image _ventilationStatusImage;
        private string _connectionTypeTextInfo;
        private ConnectionType? _connectionType;
        private string _deviceText;
        private UserType _userType;
        /// <summary>
        /// Null means no connection type is known; OnPaint then skips the background and connection
        /// icon entirely.
        /// </summary>
        private bool? _isDeviceOnline;

        private readonly HToolTip _tip = new HToolTip();
        private string _oldText;
        /// <summary>
        /// Runs while a tooltip is up; MouseMove ignores hovering until timer_Tick turns it off.
        /// </summary>
        private readonly Timer _timer = new Timer();
        private Point _toolTipLocation;

        private readonly Font _font = EasySetTheme.SegoeUiRegular10;

        /// <summary>
        /// Hit-test areas written by OnPaint; they start empty so no tooltip matches before the
        /// first paint.
        /// </summary>
        private RectangleF _rectDeviceText = new RectangleF(0, 0, 0, 0);
        private RectangleF _recUserText = new RectangleF(0, 0, 0, 0);
        private RectangleF _recConnectionType = new RectangleF(0, 0, 0, 0);
        private RectangleF _recVentilationStatus = new RectangleF(0, 0, 0, 0);

        private readonly object _lockOldText = new object();
        private IDeviceIdentity _deviceIdentity;

        private VentilationStatus _ventilationStatus = VentilationStatus.DisableMeasurement;
        #endregion

        public ViewFeedLine()
        {
            InitializeComponent();

            pictureBoxLoadingBar.Visible = false;

            // Every 50 ms timer_Tick checks whether the cursor is still where the tooltip
            // appeared.
            _timer.Interval = 50;
            _timer.Tick += timer_Tick;

            _tip.BackColor = EasySetTheme.Orange;
            // The tooltip is hidden explicitly, by MouseMove when the cursor leaves all areas and
            // by MouseLeave.
            _tip.EnableAutoClose = false;
            _tip.ForeColor = EasySetTheme.White;
        }

        public void SetDeviceIdentity(IDeviceIdentity deviceIdentity)
        {
            _deviceIdentity = deviceIdentity;
            // A null identity clears the text, the connection type and the ventilation icon.
            if (_deviceIdentity == null)
            {
                DeviceText = string.Empty;
                _connectionType = null;
                VentilationStatus = VentilationStatus.NotAvailable;
            }
            else
            {
                // Text is the external device name and serial number joined by " - ".
                DeviceText = _deviceIdentity.DeviceNameExtern + " - " + _deviceIdentity.SerialNumber;
                _connectionType = _deviceIdentity.ConnectionType;

                // Only online identities carry a ventilation status; any other identity gets
                // NotAvailable.
                var deviceIdentityOnline = deviceIdentity as IDeviceIdentityOnline;
                if (deviceIdentityOnline != null)
                    VentilationStatus = deviceIdentityOnline.VentilationStatus;
                else
                    VentilationStatus = VentilationStatus.NotAvailable;
            }

            // Both calls read _connectionType, so they must come after it is assigned above.
            SetConnectionImage();
            SetDeviceOnlineState();
        }

        public void StartProgressLoading()
        {
            LoadingType = LoadingType.Progress;
            ShowLoadingBar();
        }

        public void SetProgress(int progress)
        {
            // Ignored in Endless mode, so the endless bar keeps its full width.
            if (LoadingType == LoadingType.Progress)
            {
                Progress = progress;
                // Scales the bar from its 200 px maximum in integer arithmetic: progress 37 gives
                // 200 * 37 / 100 = 74 px, and progress 0 hides the bar at 0 px.
                pictureBoxLoadingBar.Width = pictureBoxLoadingBar.MaximumSize.Width * (int)_progress / 100;
                Refresh();
            }
        }

        public void StartEndlessLoading()
        {
            LoadingType = LoadingType.Endless;
            ShowLoadingBar();
        }

        public void StopLoading()
        {
            // LoadingType is left unchanged; the next Start call sets it again.
            Loading = false;
            pictureBoxLoadingBar.Visible = false;
        }

        private void SetDeviceOnlineState()
        {
            if (_connectionType != null)
            {
                // Only Rs232, Usb and Ethernet count as online; File, TcpIpServer and any other
                // type give the red background.
                _isDeviceOnline = _connectionType == ConnectionType.Rs232 || _connectionType == ConnectionType.Usb
                    || _connectionType == ConnectionType.Ethernet;
                _onlineImage = _isDeviceOnline.Value ? Resources.Statusleiste_Anschluss_Hintergrund_Grün : Resources.Statusleiste_Anschluss_Hintergrund_Rot;

                string connection = GetConnectionText();
                // Builds the connection tooltip from the translated connection name plus " -
                // online" or " - offline"; _isDeviceOnline always has a value in this branch.
                _connectionTypeTextInfo = connection + " - " + ((_isDeviceOnline.HasValue && _isDeviceOnline.Value) ? "online" : "offline");
            }
            else
            {
                _isDeviceOnline = null;
                _connectionTypeTextInfo = string.Empty;
            }

            Invalidate();
        }

        private void SetConnectionImage()
        {
            // With no connection type the previous icon is kept, but OnPaint does not draw it
            // because _isDeviceOnline is then null.
            if (_connectionType != null)
            {
                switch (_connectionType)
                {
                    case ConnectionType.File:
                        _connectionTypeImage = Resources.Statusleiste_Anschlusssymbol_Datei;
                        break;
                    case ConnectionType.Rs232:
                        _connectionTypeImage = Resources.Statusleiste_Anschlusssymbol_RS232;
                        break;
                    case ConnectionType.Usb:
                        _connectionTypeImage = Resources.Statusleiste_Anschlusssymbol_USB;
                        break;
                    case ConnectionType.Ethernet:
                    {
                            // Ethernet that runs over USB shows the USB icon, otherwise the TCP/IP
                            // icon.
                            var deviceIdentityOnline = _deviceIdentity as IDeviceIdentityOnline;
                            _connectionTypeImage = deviceIdentityOnline != null && deviceIdentityOnline.IsEthernetOverUsb
                            ? Resources.Statusleiste_Anschlusssymbol_USB
                            : Resources.Statusleiste_Anschlusssymbol_TCPIP;
                            break;
                    }

                    case ConnectionType.TcpIpServer:
                        // For a server connection the EasySetServer group gets the USB icon and
                        // any other group the SD card icon.
                        _connectionTypeImage = _deviceIdentity.GroupName == DeviceGroupName.EasySetServer ? Resources.Statusleiste_Anschlusssymbol_USB : Resources.Statusleiste_Anschlusssymbol_SD_Karte;
                        break;
                    default:
                        _connectionTypeImage = null;
                        break;
                }
            }
            Invalidate();
        }

        private string GetConnectionText()
        {
            // Follows the same cases as SetConnectionImage; a null or unlisted type gives an empty
            // string.
            if (_connectionType != null)
                switch (_connectionType)
                {
                    case ConnectionType.File:
                        return TranslationProvider.GetTranslation(TranslationEntryId.File);
                    case ConnectionType.Rs232:
                        return TranslationProvider.GetTranslation(TranslationEntryId.Rs232);
                    case ConnectionType.Usb:
                        return TranslationProvider.GetTranslation(TranslationEntryId.Usb);
                    case ConnectionType.Ethernet:
                        {
                            var deviceIdentityOnline = _deviceIdentity as IDeviceIdentityOnline;
                            return deviceIdentityOnline != null
                                       && deviceIdentityOnline.IsEthernetOverUsb
                                       ? TranslationProvider.GetTranslation(TranslationEntryId.Usb)
                                       : TranslationProvider.GetTranslation(TranslationEntryId.TcpIp);
                        }
                    case ConnectionType.TcpIpServer:
                        return _deviceIdentity.GroupName == DeviceGroupName.EasySetServer ? TranslationProvider.GetTranslation(TranslationEntryId.Server) : TranslationProvider.GetTranslation(TranslationEntryId.SD);
                }
            return string.Empty;
        }

        private void ShowLoadingBar()
        {
            // Starting a load resets progress to 0 but shows the bar at full width until
            // SetProgress narrows it.
            Progress = 0;
            Loading = true;
            pictureBoxLoadingBar.Width = pictureBoxLoadingBar.MaximumSize.Width;
            pictureBoxLoadingBar.Visible = true;
        }


        /// <summary>
        /// Manual painting of the custom elements.
        /// </summary>
        /// <param name="e">Event Arguments.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Paints into an off-screen bitmap of the full control size and copies it to the
            // screen in one step at the end.
            using (var bmp = new Bitmap(Width, Height))
            using (var g = Graphics.FromImage(bmp))
            {
                // A zero-sized control returns here, after the base paint but without drawing any
                // element.
                if (g.VisibleClipBounds.Width <= 0 || g.VisibleClipBounds.Height <= 0)
                    return;
                
                g.SmoothingMode = SmoothingMode.HighQuality;
                Rectangle rect = new Rectangle(0, 0, Width - 1, Height);

                // Running x offset: each drawn element advances it by its width plus a 10 px gap,
                // so 120 px of text puts the user icon at 10 + 120 + 10 = 140.
                float distance = 10;

                if (!string.IsNullOrEmpty(_deviceText))
                {
                    string deviceText = _deviceText;
                    SizeF deviceTextSize = g.MeasureString(deviceText, _font);
                    // Centres the text vertically within the control height.
                    PointF deviceTextPoint = new PointF(distance, (rect.Height - deviceTextSize.Height) / 2.0F); // Left-Point
                    _rectDeviceText = new RectangleF(deviceTextPoint, deviceTextSize);

                    using (var b = new SolidBrush(_deviceTextColor))
                        g.DrawString(deviceText, _font, b, deviceTextPoint);

                    distance += deviceTextSize.Width + 10;
                }

                if (_userTypeImage != null)
                {
                    Size semiClosedSize = new Size(_userTypeImage.Width, _userTypeImage.Height);
                    // Integer division centres the icon vertically, rounding down for odd
                    // differences.
                    Point semiClosePoint = new Point((int)Math.Round(distance), (rect.Height - _userTypeImage.Height) / 2);
                    _recUserText = new RectangleF(semiClosePoint, semiClosedSize);

                    g.DrawImage(_userTypeImage, semiClosePoint.X, semiClosePoint.Y, semiClosedSize.Width, semiClosedSize.Height);
                    distance += _userTypeImage.Width + 10;
                }

                // The background and connection icon are drawn only once the online state is
                // known.
                if (_isDeviceOnline != null && _onlineImage != null)
                {
                    PointF devicePoint = new PointF(distance, (rect.Height - _onlineImage.Height) / 2.0F);
                    SizeF deviceSize = new SizeF(_onlineImage.Width, _onlineImage.Height);
                    _recConnectionType = new RectangleF(devicePoint, deviceSize);

                    g.DrawImage(_onlineImage, devicePoint.X, devicePoint.Y, deviceSize.Width, deviceSize.Height);

                    if (_connectionTypeImage != null)
                    {
                        // Centres the connection icon on the background: a 30 px background with a
                        // 20 px icon puts the icon 5 px in from the background's left edge.
                        int connectionPointX = (int)(((_onlineImage.Width - _connectionTypeImage.Width) / 2.0F) + distance);
                        int connectionPointY =
                            (int)Math.Round(((_onlineImage.Height - _connectionTypeImage.Height) / 2.0F) + devicePoint.Y);
                        g.DrawImage(_connectionTypeImage, connectionPointX, connectionPointY, _connectionTypeImage.Width, _connectionTypeImage.Height);
                    }

                    distance += deviceSize.Width + 10;
                }

                if (_ventilationStatusImage != null)
                {
                    Point ventilationStatusPoint = new Point((int)Math.Round(distance), (rect.Height - _ventilationStatusImage.Height) / 2);
                    Size ventilationStatusSize = new Size(_ventilationStatusImage.Width, _ventilationStatusImage.Height);
                    _recVentilationStatus = new RectangleF(ventilationStatusPoint, ventilationStatusSize);

                    g.DrawImage(_ventilationStatusImage, ventilationStatusPoint.X, ventilationStatusPoint.Y, ventilationStatusSize.Width, ventilationStatusSize.Height);
                }
                else
                {
                    // Clearing the rectangle stops a hidden ventilation icon from still showing
                    // its tooltip.
                    _recVentilationStatus = new RectangleF(new PointF(0, 0), new SizeF(0, 0));
                }

                e.Graphics.DrawImage(bmp, new Point(0, 0));
            }
        }

        private void FeedLine_MouseMove(object sender, MouseEventArgs e)
        {
            // While the timer runs, hovering shows no new tooltip, so the current one is not
            // re-shown or replaced.
            if (!_timer.Enabled)
            {
                string tipText = string.Empty;
                // Areas are tested in drawing order; the first match decides the tooltip text.
                if (_rectDeviceText.Contains(e.Location))
                    tipText = DeviceTextToolTip;
                else if (_recUserText.Contains(e.Location))
                    tipText = ServiceTextToolTip;
                else if (_recConnectionType.Contains(e.Location))
                    tipText = _connectionTypeTextInfo;
                else if (_recVentilationStatus.Contains(e.Location))
                    tipText = VentilationStatusToolTip;

                if (!string.IsNullOrEmpty(tipText))
                {
                    // The same text is not shown again while it is current, and tooltips are
                    // skipped entirely when the ShowTooltips setting is off.
                    if (OldText != tipText && Settings.Default.ShowTooltips)
                    {
                        OldText = tipText;
                        _tip.Show(this, tipText, new Point(e.X + 5, e.Y + 5));
                        _timer.Enabled = true;
                        // Stores the cursor in screen coordinates, the same space timer_Tick
                        // compares against.
                        _toolTipLocation = MousePosition;
                    }
                }
                else
                {
                    // Leaving every area resets OldText, so returning to the same area shows its
                    // tooltip again.
                    OldText = string.Empty;
                    _tip.Hide();
                }
            }
        }

        private void ViewFeedLine_MouseLeave(object sender, EventArgs e)
        {
            _tip.Hide();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer keeps running while the cursor stays within 2 px of the stored point and
            // stops once it moves further, which lets MouseMove react again.
            _timer.Enabled = NearbyLocation(_toolTipLocation, Control.MousePosition, 2);
        }

        private static bool NearbyLocation(Point originalLocation, Point newLocation, int radius)
        {
            // The bounds are strict, so with radius 2 only offsets of -1..1 on each axis count as
            // near: from X 100, X 101 is near but X 102 is not.
            return originalLocation.X + radius > newLocation.X && originalLocation.X - radius < newLocation.X &&
                   originalLocation.Y + radius > newLocation.Y && originalLocation.Y - radius < newLocation.Y;
        }

        private void ViewFeedLine_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a Normal user clicking the user icon gets the modal login dialog; other user
            // types ignore the click.
            if (_recUserText.Contains(e.Location))
                if (_userType == UserType.Normal)
                {
                    LoginDialog login = new LoginDialog();
                    login.ShowDialog();
                }
        }

        private void ViewFeedLine_Resize(object sender, EventArgs e)
        {
            // The panel takes its full 466 px maximum, or 16 px less (450 px) when
            // ResizeImageIsVisible is true.
            pnlLoadingBar.Width = ResizeImageIsVisible
                ? pnlLoadingBar.MaximumSize.Width - 16
                : pnlLoadingBar.MaximumSize.Width;
        }
    }
}
