/*
 * Implements a horizontal slider control drawn entirely from images: a left icon, a left border, a
 * stretched center bar, a right border, a right icon and a cursor that sits over the current
 * value. The images come from a dictionary keyed by HControlImageName, and SetImage copies the
 * entries for the current state into six slot fields. OnPaint and the hit tests both read those
 * slots with the same layout arithmetic, so what is drawn and what is clickable line up. Mouse
 * events update region flags in IdentifyMousePositions, choose hover or pressed images in
 * UpdatePictures, and change Value either from the X position on the bar or by LargeChange on the
 * icons. While a button is held, a timer repeats the click action, first after 500 ms and then
 * every 50 ms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls
{
    public partial class HSlider : UserControl
    {
        #region Member-Variablen/- Properties###############################################################

        /// <summary>
        /// Defaults to 1 while _minimumValue defaults to 0, so a fresh slider has the range 0..1
        /// and RelativeValue divides by a nonzero range until Minimum and Maximum are set.
        /// </summary>
        private int _maximumValue = 1;

        /// <summary>
        /// Definiert den aktuellen Wert des Sliders.
        /// </summary>
        public int Value
        {
            get { return _value; }
            // Clamps the incoming value into [_minimumValue, _maximumValue] before storing it;
            // e.g. with range 0..100, setting 150 stores 100 and setting -5 stores 0. ValueChanged
            // fires only when the clamped result differs from the previous value, so repeated
            // drags to the same spot raise no event, but Refresh runs on every assignment so the
            // cursor is redrawn each time.
            set
            {
                int curValue = _value;
                _value = (value < _minimumValue) ? _minimumValue : ((value > _maximumValue) ? _maximumValue : value);
                if (curValue != _value && ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
                Refresh();
            }
        }

        /// <summary>
        /// Defniert den max. Wert des Sliders.
        /// </summary>
        public int Maximum
        {
            // Only stores the bound; the current Value is not clamped again until the next
            // assignment to Value.
            set { _maximumValue = value; }
        }

        /// <summary>
        /// Definiert den min. Wert des Sliders.
        /// </summary>
        public int Minimum
        {
            set { _minimumValue = value; }
        }

        /// <summary>
        /// Definiert für die linke und rechte Taste den Wert, um den der Slider nach links  /rechts bewegt werden soll.
        /// </summary>
        public int SmallChange { set { _smallChange = value; } }

        /// <summary>
        /// Definiert für die Symbole links und rechts den Wert, um den der Slider nach links  /rechts bewegt werden soll.
        /// </summary>
        public int LargeChange { set { _largeChange = value; } }

        /// <summary>
        /// Gibt die bevorzugte Breite für einen funktionalen und optischen Slider zurück.
        /// </summary>
        public int PreferredWidth
        {
            // Adds _maximumValue pixels to the fixed widths of icons and borders, so at this width
            // the center bar gets one pixel per unit when Minimum is 0; e.g. 16-pixel icons,
            // 4-pixel borders and Maximum 200 give 16 + 4 + 4 + 16 + 200 = 240.
            get { return LeftIconWidht + LeftBorderWidht + RightBorderWidht + RightIconWidht + _maximumValue; }
        }

        /// <summary>
        /// Errechnet anhand der aktuellen Maßstäbe von Max- und Min-Wert des Sliders die relative Position des Cursor-Symbols,
        /// berücksichtigt dabei aber die Breite der Slider-Komponenten (ohne Icons). Dies ist die lokale X-Koordinate des Cursors.
        /// </summary>
        private int RelativeValue
        {
            // Scales the offset of Value from the minimum into center-bar pixels with integer
            // arithmetic; e.g. range 0..100, center width 200 and Value 25 give 25 * 200 / 100 =
            // 50. Callers add LeftIconWidht + LeftBorderWidht to turn it into a control X
            // coordinate.
            get { return (Value - _minimumValue) * CenterSize.Width / (_maximumValue - _minimumValue); }
        }

        /// <summary>
        /// Gibt die aktuelle Höhe und Breite des Centers zurück. Grundlage ist die aktuelle Controller-Größe.
        /// </summary>
        private Size CenterSize
        {
            // Width is whatever remains of the control after the two icons and two borders; height
            // is the tallest of the border, center and cursor images, with missing images counting
            // as 0, while the side icons take no part in the height.
            get
            {
                int centerWidth = Width - (LeftBorderWidht + RightBorderWidht + LeftIconWidht + RightIconWidht);
                int centerHeight = 0;
                if (centerHeight < ((_leftBorderImage != null) ? _leftBorderImage.Height : 0))
                { centerHeight = ((_leftBorderImage != null) ? _leftBorderImage.Height : 0); }
                if (centerHeight < ((_rightBorderImage != null) ? _rightBorderImage.Height : 0))
                { centerHeight = ((_rightBorderImage != null) ? _rightBorderImage.Height : 0); }
                if (centerHeight < ((_centerImage != null) ? _centerImage.Height : 0))
                { centerHeight = ((_centerImage != null) ? _centerImage.Height : 0); }
                if (centerHeight < ((_cursorImage != null) ? _cursorImage.Height : 0))
                { centerHeight = ((_cursorImage != null) ? _cursorImage.Height : 0); }

                return new Size(centerWidth, centerHeight);
            }
        }

        /// <summary>
        /// These width helpers return 0 when their slot is empty, so a missing image simply drops
        /// its part from the layout arithmetic.
        /// </summary>
        private int LeftIconWidht => _leftIconImage?.Width ?? 0;

        private int LeftBorderWidht => _leftBorderImage?.Width ?? 0;

        private int RightBorderWidht => _rightBorderImage?.Width ?? 0;

        private int RightIconWidht => _rightIconImage?.Width ?? 0;

        /// <summary>
        /// Full image set keyed by state; the six fields below hold only the images SetImage chose
        /// for the current state, and those are what painting and hit-testing use.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        private Image _leftBorderImage;
        private Image _centerImage;
        private Image _rightBorderImage;
        private Image _leftIconImage;
        private Image _rightIconImage;
        private Image _cursorImage;
        private int _value;
        private int _smallChange;
        private int _largeChange;
        private int _minimumValue;
        /// <summary>
        /// True between MouseDown and MouseUp; HandleUserClickAction does nothing while it is
        /// false.
        /// </summary>
        private bool _mousePressed;
        private bool _leftKeyPressed;
        private bool _rightKeyPressed;
        /// <summary>
        /// Set only when the mouse is pressed over the cursor image, then stays true until MouseUp,
        /// so a drag keeps following the mouse even after it leaves the cursor or the bar.
        /// </summary>
        private bool _cursorIsMoving;
        /// <summary>
        /// Repeats the click action while a button is held; its Interval doubles as a marker, being
        /// 500 before the first tick and 50 afterwards.
        /// </summary>
        private Timer _mousePressedTimer;
        /// <summary>
        /// Hit-test results from the last IdentifyMousePositions call; the timer reuses them
        /// without recomputing, so they reflect the last mouse event rather than the moment of the
        /// tick.
        /// </summary>
        private bool _mouseIsInLeftIconRegion;
        private bool _mouseIsInRightIconRegion;
        private bool _mouseIsInSliderRegion;
        private bool _mouseIsInCursorRegion;

        /// <summary>
        /// Benutzer definiertes Ereignis, um Änderungen in der aktuell ausgewählten Slider-Wert abfragen zu können.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;
        #endregion

        #region Konstruktoren#################################################################

        /// <summary>
        /// InitSlider runs after InitializeComponent, so the designer's size and settings are
        /// already applied when the default images are selected and painted; the timer is created
        /// last and is first started by MouseDown.
        /// </summary>
        public HSlider()
        {
            InitializeComponent();
            InitSlider();

            InitTimer();
        }

        private void InitTimer()
        {
            _mousePressedTimer = new Timer() { Interval = 500 };
            _mousePressedTimer.Tick += On_TimerEventProcessor;
        }

        private void InitSlider()
        {
            _images = new Dictionary<HControlImageName, Image>();
            // The inactive entries reuse the normal resources and no hover or active entries are
            // supplied, so with these defaults SetImage keeps the current images for hover and
            // press states. Height is not fitted here; the designer's 30 pixels stays until
            // SetBackGroundImages is called.
            Dictionary<HControlImageName, Image> backGroundsPics = new Dictionary<HControlImageName, Image>()
                {
                    {HControlImageName.InactiveLeft, Resources.PreviewZoomSliderLeft},
                    {HControlImageName.InactiveCenter, Resources.PreviewZoomSliderCenter},
                    {HControlImageName.InactiveRight, Resources.PreviewZoomSliderRight},
                    {HControlImageName.NormalLeft, Resources.PreviewZoomSliderLeft},
                    {HControlImageName.NormalCenter, Resources.PreviewZoomSliderCenter},
                    {HControlImageName.NormalRight, Resources.PreviewZoomSliderRight},

                    {HControlImageName.IconNormal, Resources.PreviewZoomSliderCursor},

                    {HControlImageName.IconLeftNormal, Resources.Zoom_Minus},
                    {HControlImageName.IconRightNormal, Resources.Zoom_Plus},
                    {HControlImageName.IconInactive, Resources.PreviewZoomSliderCursor},
                    {HControlImageName.IconLeftInactive, Resources.Zoom_Minus},
                    {HControlImageName.IconRightInactive, Resources.Zoom_Plus},
                };
            _images = backGroundsPics;
            RefreshBackgroundImages();
        }

        /// <summary>
        /// Berechnet anhand der Höhen der zugewiesenen Slider-Icons und -Positionen die aktuell zugewiesene Höhe der Komponente neu.
        /// </summary>
        private void ResizeHeightToPictures()
        {
            // Height becomes the tallest image in the whole dictionary, including states not
            // currently shown, so switching state never needs a resize; an empty dictionary gives
            // a height of 0.
            int curMaxHeight = 0;
            foreach (Image curImage in _images.Values)
            {
                if (curMaxHeight < curImage.Height)
                {
                    curMaxHeight = curImage.Height;
                }
            }
            Height = curMaxHeight;
        }
        #endregion

        #region Private Methoden##################################################################

        /// <summary>
        /// Aktualisiert alle Hintergrundbilder für die aktuell ermittelte Status-Konstellation.
        /// </summary>
        private void RefreshBackgroundImages()
        {
            // die Icon-Elemente sowie die Hintergrund-Elemente initialisieren
            SetImage(HControlImageName.NormalLeft);
            // Selecting the normal set first resets any hover or pressed images left from earlier
            // mouse activity.
            SetImage(HControlImageName.NormalCenter);
            SetImage(HControlImageName.NormalRight);

            SetImage(HControlImageName.IconLeftNormal);
            SetImage(HControlImageName.IconRightNormal);
            SetImage(HControlImageName.IconNormal);

            // sind diese nicht enabled, gleich die Sonderbilder laden, sodass diese dann auch keine Reaktionen mehr zeigen
            if (!Enabled)
            {
                // The inactive images overwrite the normal ones just selected; a slot whose
                // inactive key is missing keeps its normal image because SetImage ignores absent
                // keys.
                SetImage(HControlImageName.InactiveLeft);
                SetImage(HControlImageName.InactiveCenter);
                SetImage(HControlImageName.InactiveRight);

                SetImage(HControlImageName.IconLeftInactive);
                SetImage(HControlImageName.IconRightInactive);
                SetImage(HControlImageName.IconInactive);
            }

            Refresh();
        }

        /// <summary>
        /// Berechnet sofern eine Mausbewegung stattfand, anhand der Position, ob der Mauszeiger in die einzelnen zulässigen Bereiche,
        /// sprich Regionen, bewegt wurde.
        /// </summary>
        /// <param name="mousePos"></param>
        private void IdentifyMousePositions(Point mousePos)
        {
            // Each region repeats the position OnPaint uses for the same image, vertically
            // centered in the control, so hits match what is drawn. A region whose image slot is
            // null is not tested and keeps its previous flag.
            if (_leftIconImage != null)
            {
                // Da Zeichnung immer zentiert, muss auch da so gearbeitet werden!
                Rectangle leftIconRegion = new Rectangle(0, (Height - _leftIconImage.Height) / 2, _leftIconImage.Width, _leftIconImage.Height);
                _mouseIsInLeftIconRegion = leftIconRegion.Contains(mousePos);
            }

            if (_rightIconImage != null)
            {
                Rectangle rightIconRegion = new Rectangle(Width - _rightIconImage.Width, (Height - _rightIconImage.Height) / 2, _rightIconImage.Width, _rightIconImage.Height);
                _mouseIsInRightIconRegion = rightIconRegion.Contains(mousePos);
            }

            if (_cursorImage != null)
            {
                // The cursor rectangle is centered on the value position; e.g. left icon 16, left
                // border 4, RelativeValue 50 and a 10-pixel cursor give a left edge at 16 + 4 + 50
                // - 5 = 65.
                Rectangle cursorRegion = new Rectangle(LeftIconWidht + LeftBorderWidht + RelativeValue - _cursorImage.Width / 2, (Height - _cursorImage.Height) / 2, _cursorImage.Width, _cursorImage.Height);
                _mouseIsInCursorRegion = cursorRegion.Contains(mousePos);
            }

            //auch die verfügbare Bar-Region ermitteln
            Rectangle barRegion = new Rectangle(new Point(LeftIconWidht, (Height - CenterSize.Height) / 2), CenterSize);
            // The bar region excludes the cursor region, so at most one of the two flags is true
            // and a press on the cursor is told apart from a press elsewhere on the bar.
            _mouseIsInSliderRegion = barRegion.Contains(mousePos) && !_mouseIsInCursorRegion;
        }

        /// <summary>
        /// Wertet anhand der aktuellen Status-Variablen und Actions aus, welches Hintergrund-Bild, welches Icon aktuell Verwendung finden soll.
        /// </summary>
        private void UpdatePictures()
        {
            // Only state images are chosen here; when disabled, the inactive set from
            // RefreshBackgroundImages stays untouched and only the repaint below runs.
            if (Enabled)
            {
                // Side icons ignore the mouse while the cursor is being dragged, so passing over
                // them during a drag does not highlight them.
                if (_mouseIsInLeftIconRegion && !_cursorIsMoving)
                {
                    SetImage(_mousePressed ? HControlImageName.IconLeftActive : HControlImageName.IconLeftHover);
                }
                else
                {
                    SetImage(HControlImageName.IconLeftNormal);
                }

                if (_mouseIsInRightIconRegion && !_cursorIsMoving)
                {
                    SetImage(_mousePressed ? HControlImageName.IconRightActive : HControlImageName.IconRightHover);
                }
                else
                {
                    SetImage(HControlImageName.IconRightNormal);
                }

                // The cursor shows hover or pressed images whenever the mouse is over the bar or
                // cursor, and keeps them throughout a drag even when the mouse is elsewhere.
                if ((_mouseIsInCursorRegion || _mouseIsInSliderRegion) || _cursorIsMoving)
                {
                    SetImage(_mousePressed ? HControlImageName.IconActive : HControlImageName.IconHover);
                }
                else
                {
                    SetImage(HControlImageName.IconNormal);
                }
            }
            Refresh(); //hier kann auch wegen EnabledChanged aufgerufen werden, wenn das Control auf disabled gesetzt wird
        }

        private void HandleUserClickAction(int curXPosition)
        {
            // Does nothing unless a button is held. The region flags, not the X coordinate, decide
            // between setting the value from the position and stepping by LargeChange.
            if (_mousePressed)
            {
                if (_mouseIsInCursorRegion || _mouseIsInSliderRegion)
                {
                    if (CenterSize.Width != 0)
                    {
                        // Inverse of RelativeValue with truncating integer division; e.g. left
                        // icon 16, border 4, center width 200, range 0..100 and X 120 give (100 *
                        // 100) / 200 + 0 = 50. Positions beyond the bar's ends yield out-of-range
                        // numbers that the Value setter clamps. The return skips the icon checks;
                        // a zero center width falls through to them instead.
                        Value = ((curXPosition - (LeftIconWidht + LeftBorderWidht)) * (_maximumValue - _minimumValue)) / CenterSize.Width + _minimumValue;
                        return;
                    }
                }

                // Each call steps once by LargeChange; held on an icon, the timer repeats this,
                // and the Value setter stops it at the range bounds.
                if (_mouseIsInLeftIconRegion)
                {
                    Value -= _largeChange;
                }
                else
                {
                    if (_mouseIsInRightIconRegion)
                    {
                        Value += _largeChange;
                    }
                }
            }
        }

        /// <summary>
        /// Each key writes exactly one of the six slots: left icon, right icon, cursor, left
        /// border, center or right border. An absent key leaves that slot unchanged, which is how a
        /// partial image set falls back to the previously selected image; keys not listed in the
        /// switch are ignored.
        /// </summary>
        private void SetImage(HControlImageName curImageStyle)
        {
            switch (curImageStyle)
            {
                case HControlImageName.IconLeftNormal:
                    if (_images.ContainsKey(HControlImageName.IconLeftNormal))
                    {
                        _leftIconImage = _images[HControlImageName.IconLeftNormal];
                    }

                    break;
                case HControlImageName.IconLeftActive:
                    if (_images.ContainsKey(HControlImageName.IconLeftActive))
                    {
                        _leftIconImage = _images[HControlImageName.IconLeftActive];
                    }

                    break;
                case HControlImageName.IconLeftInactive:
                    if (_images.ContainsKey(HControlImageName.IconLeftInactive))
                    {
                        _leftIconImage = _images[HControlImageName.IconLeftInactive];
                    }

                    break;
                case HControlImageName.IconLeftHover:
                    if (_images.ContainsKey(HControlImageName.IconLeftHover))
                    {
                        _leftIconImage = _images[HControlImageName.IconLeftHover];
                    }

                    break;
                case HControlImageName.IconRightNormal:
                    if (_images.ContainsKey(HControlImageName.IconRightNormal))
                    {
                        _rightIconImage = _images[HControlImageName.IconRightNormal];
                    }

                    break;
                case HControlImageName.IconRightActive:
                    if (_images.ContainsKey(HControlImageName.IconRightActive))
                    {
                        _rightIconImage = _images[HControlImageName.IconRightActive];
                    }

                    break;
                case HControlImageName.IconRightInactive:
                    if (_images.ContainsKey(HControlImageName.IconRightInactive))
                    {
                        _rightIconImage = _images[HControlImageName.IconRightInactive];
                    }

                    break;
                case HControlImageName.IconRightHover:
                    if (_images.ContainsKey(HControlImageName.IconRightHover))
                    {
                        _rightIconImage = _images[HControlImageName.IconRightHover];
                    }

                    break;
                case HControlImageName.IconNormal:
                    if (_images.ContainsKey(HControlImageName.IconNormal))
                    {
                        _cursorImage = _images[HControlImageName.IconNormal];
                    }

                    break;
                case HControlImageName.IconActive:
                    if (_images.ContainsKey(HControlImageName.IconActive))
                    {
                        _cursorImage = _images[HControlImageName.IconActive];
                    }

                    break;
                case HControlImageName.IconInactive:
                    if (_images.ContainsKey(HControlImageName.IconInactive))
                    {
                        _cursorImage = _images[HControlImageName.IconInactive];
                    }

                    break;
                case HControlImageName.IconHover:
                    if (_images.ContainsKey(HControlImageName.IconHover))
                    {
                        _cursorImage = _images[HControlImageName.IconHover];
                    }

                    break;
                case HControlImageName.NormalLeft:
                    if (_images.ContainsKey(HControlImageName.NormalLeft))
                    {
                        _leftBorderImage = _images[HControlImageName.NormalLeft];
                    }

                    break;
                case HControlImageName.InactiveLeft:
                    if (_images.ContainsKey(HControlImageName.InactiveLeft))
                    {
                        _leftBorderImage = _images[HControlImageName.InactiveLeft];
                    }

                    break;
                case HControlImageName.NormalCenter:
                    if (_images.ContainsKey(HControlImageName.NormalCenter))
                    {
                        _centerImage = _images[HControlImageName.NormalCenter];
                    }

                    break;
                case HControlImageName.InactiveCenter:
                    if (_images.ContainsKey(HControlImageName.InactiveCenter))
                    {
                        _centerImage = _images[HControlImageName.InactiveCenter];
                    }

                    break;
                case HControlImageName.NormalRight:
                    if (_images.ContainsKey(HControlImageName.NormalRight))
                    {
                        _rightBorderImage = _images[HControlImageName.NormalRight];
                    }

                    break;
                case HControlImageName.InactiveRight:
                    if (_images.ContainsKey(HControlImageName.InactiveRight))
                    {
                        _rightBorderImage = _images[HControlImageName.InactiveRight];
                    }

                    break;
            }
        }
        #endregion

        #region Methoden-Overrides#####################################################

        /// <summary>
        /// Zeichnet Hintergrund des Sliders mit seinen Icons. Aufruf per Invalidate(), Refresh() u.ä.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Parts are placed from both edges inward: left icon at 0, left border after it, right
            // icon flush with the right edge and right border just before it; every image is
            // centered vertically with (Height - image height) / 2.
            base.OnPaint(e);

            Graphics g = e.Graphics;
            // die Icon-Elemente sowie die Hintergrund-Elemente zeichnen
            if (_leftIconImage != null)
            {
                g.DrawImage(_leftIconImage, 0, (Height - _leftIconImage.Height) / 2, _leftIconImage.Width, _leftIconImage.Height);
            }
            if (_leftBorderImage != null)
            {
                g.DrawImage(_leftBorderImage, LeftIconWidht, (Height - _leftBorderImage.Height) / 2, _leftBorderImage.Width, _leftBorderImage.Height);
            }
            if (_rightIconImage != null)
            {
                g.DrawImage(_rightIconImage, Width - _rightIconImage.Width, (Height - _rightIconImage.Height) / 2, _rightIconImage.Width, _rightIconImage.Height);
            }
            if (_rightBorderImage != null)
            {
                g.DrawImage(_rightBorderImage, Width - (RightIconWidht + _rightBorderImage.Width), (Height - _rightBorderImage.Height) / 2, _rightBorderImage.Width, _rightBorderImage.Height);
            }

            //#################################################################################################
            if (_centerImage != null)
            {
                // The whole center image is drawn into dstRect, which spans CenterSize.Width, so
                // it is stretched horizontally between the borders while keeping its own height;
                // the ImageAttributes object is disposed after the draw.
                using (ImageAttributes attrs = new ImageAttributes())
                {
                    attrs.SetWrapMode(WrapMode.TileFlipX);
                    Rectangle dstRect = new Rectangle(LeftIconWidht + LeftBorderWidht, (Height - _centerImage.Height) / 2, CenterSize.Width, _centerImage.Height);
                    g.DrawImage(_centerImage, dstRect, 0, 0, _centerImage.Width, _centerImage.Height, GraphicsUnit.Pixel, attrs);
                }
            }

            //#################################################################################################
            if (_cursorImage != null)
            {
                // Drawn last so the cursor sits above the bar, at the same position
                // IdentifyMousePositions uses for its hit region.
                g.DrawImage(_cursorImage, LeftIconWidht + LeftBorderWidht + RelativeValue - _cursorImage.Width / 2, (Height - _cursorImage.Height) / 2, _cursorImage.Width, _cursorImage.Height);
            }
        }
        #endregion

        #region Event-Handler #################################################################
        /// <summary>
        /// Eventhandling, wenn EnabledChanged des Sliders aufgetreten ist.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_HSlider_EnabledChanged(object sender, EventArgs e)
        {
            // Swaps the whole image set between normal and inactive; since normal images are
            // selected first, re-enabling also clears the inactive ones.
            RefreshBackgroundImages();
        }

        /// <summary>
        /// Eventhandling, wenn der MouseDown auf dem Slider ausgeführt wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_HSlider_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed flag is set before UpdatePictures so pressed images are chosen, and
            // before HandleUserClickAction, which ignores calls while it is false. Region flags
            // come from the preceding MouseMove or MouseEnter.
            _mousePressed = true;
            UpdatePictures();

            HandleUserClickAction(e.X);

            // The first repeat comes after the timer's 500 ms interval, so a short click acts only
            // once.
            _mousePressedTimer.Start();
        }
        /// <summary>
        /// Eventhandling, wenn die Maus auf dem Slider bewegt wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_HSlider_MouseMove(object sender, MouseEventArgs e)
        {
            // Regions are recomputed before the drag flag is set, so pressing on the cursor and
            // moving starts a drag; pressing on the bar first jumps the cursor under the mouse,
            // after which the next move typically lands in the cursor region and becomes a drag
            // too.
            IdentifyMousePositions(e.Location);
            if (_mouseIsInCursorRegion)
            {
                _cursorIsMoving = _mousePressed;
            }

            UpdatePictures();

            if (_mousePressed)
            {
                if (_mouseIsInCursorRegion || _mouseIsInSliderRegion || _cursorIsMoving)
                {
                    if (CenterSize.Width != 0)
                    {
                        // Same mapping as HandleUserClickAction but with the event's X, so the
                        // value follows the mouse; positions beyond the bar clamp to Minimum or
                        // Maximum in the setter.
                        Value = ((e.X - (LeftIconWidht + LeftBorderWidht)) * (_maximumValue - _minimumValue)) / CenterSize.Width + _minimumValue;
                    }
                }
            }
        }

        /// <summary>
        /// Eventocast für wenn die Maus auf das Steuerelement kommt, teilt nur Updatepictures() mit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_HSlider_MouseEnter(object sender, EventArgs e)
        {
            // MouseEnter carries no coordinates, so the screen position is converted to client
            // coordinates to refresh the region flags.
            IdentifyMousePositions(PointToClient(MousePosition));
            UpdatePictures();
        }

        /// <summary>
        /// Eventocast für wenn die Maus vom Steuerelement weggeht, teilt nur Updatepictures() mit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_HSlider_MouseLeave(object sender, EventArgs e)
        {
            // After leaving, the converted point normally lies outside every region, so the flags
            // clear and UpdatePictures returns the icons to their normal images, unless a drag
            // keeps the cursor image active.
            IdentifyMousePositions(PointToClient(MousePosition));
            UpdatePictures();
        }

        /// <summary>
        /// Eventhandling, wenn die Maustaste auf dem Slider losgelassen wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_HSlider_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing both flags ends any drag and stops the click action; the interval reset
            // makes the next press wait 500 ms again. Images are repainted but not reselected; the
            // next mouse event's UpdatePictures does that.
            _mousePressed = false;
            _cursorIsMoving = false;

            _mousePressedTimer.Stop();
            _mousePressedTimer.Interval = 500;
            Refresh();
        }

        private void On_HSlider_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    _leftKeyPressed = true;
                    break;
                case Keys.Right:
                    _rightKeyPressed = true;
                    break;
            }
        }

        private void On_HSlider_KeyUp(object sender, KeyEventArgs e)
        {
            _rightKeyPressed = false;
            _leftKeyPressed = false;

            _mousePressedTimer.Stop();
            _mousePressedTimer.Interval = 500;
        }

        private void On_TimerEventProcessor(Object sender, EventArgs e)
        {
            // The 500 ms start interval serves as a first-tick marker: the first tick shortens it
            // to 50 ms, giving fast repeats while the button stays held.
            if (_mousePressedTimer.Interval == 500)
            {
                _mousePressedTimer.Interval = 50;
            }

            // Uses the mouse position at tick time together with the region flags from the last
            // mouse event.
            HandleUserClickAction(PointToClient(MousePosition).X);
        }
        #endregion
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> backGroundsPics)
        {
            // A null argument is ignored and the current images stay. The control keeps the
            // caller's dictionary itself, so later changes to it take effect on the next SetImage
            // call. Slots whose keys are missing keep images from the previous set; height is then
            // fitted to the tallest image in the new set.
            if (backGroundsPics == null)
                return;
            _images = backGroundsPics;
            RefreshBackgroundImages();
            ResizeHeightToPictures();
        }
    }
}
