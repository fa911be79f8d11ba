/*
 * Draws a custom drop-down selector from border, centre and button images plus the selected item's
 * image and text, and opens a separate animated popup that lists the items. SetItems fills both
 * the combo and the popup; a click in the popup closes it and sets SelectedIndex, which syncs the
 * popup, raises SelectedValueChanged and repaints. Mouse handlers toggle the popup and swap the
 * button image between normal and rollover, while a timestamp from the popup's Closed event stops
 * a press right after closing from reopening it. The image set in use depends on the orange-border
 * flag and the enabled flag and is reselected when either changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DorneMex.LayoutControls.AnimatedPopup;
using DorneMex.Properties;

// ReSharper disable StringCompareToIsCultureSpecific
// ReSharper disable StringCompareIsCultureSpecific.1
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace DorneMex.LayoutControls.RenbelioCombo
{
    public partial class QuatenoCombo : UserControl
    {
        public event EventHandler<EventArgs> SelectedValueChanged;
        #region fields
        private AnimatedPopup.AnimatedPopup _animatedPopup;
        private QuatenoComboPopup _popup;
        /// <summary>
        /// Not null after construction: starts as an empty array and is replaced by SetItems.
        /// </summary>
        private ComboBoxItem[] _items;
        /// <summary>
        /// -1 means no selection; values outside the array make SelectedItem return null.
        /// </summary>
        private int _selectedIndex = -1;
        private string _valueText = string.Empty;
        /// <summary>
        /// True while the popup is shown by this control; the next press then closes it instead of
        /// opening it.
        /// </summary>
        private bool _buttonClicked;
        private bool _enabled = true;
        /// <summary>
        /// Time the popup last closed; it starts at DateTime.MinValue, so the first press passes
        /// the 200 ms check in MouseDown.
        /// </summary>
        private DateTime _popupClosedTimeStamp;
        /// <summary>
        /// Images by role; the four current images below are picked from it, and a role missing
        /// from it leaves the current image in place.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        private Image _buttonImage;
        private Image _leftBorderImage;
        private Image _centerImage;
        private Image _rightBorderImage;
        private Image _selectedImage;
        private StringFormat _strFormat;
        /// <summary>
        /// Selects the button and Active images instead of the enabled or disabled set.
        /// </summary>
        private bool _showOrangeBorder;
        protected Color _disabledTextColor;
        protected Color _enabledTextColor;
        protected Color _enabledBackColor;
        protected Color _disabledBackColor;
        #endregion

        #region Properties

        public ComboBoxItem[] Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Width needed for the button and both borders plus the widest item text in the current
        /// font. Example: button 20, borders 3 and 3, widest text 90 give 116. A Graphics is
        /// created on each read to measure the text.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                var buttonWidth = 0;
                if (_buttonImage != null)
                    buttonWidth = _buttonImage.Width;
                if (_leftBorderImage != null)
                    buttonWidth += _leftBorderImage.Width;
                if (_rightBorderImage != null)
                    buttonWidth += _rightBorderImage.Width;

                var textBoxWidth = 0;
                using (var grafo = CreateGraphics())
                    foreach (var item in Items)
                    {
                        var txtWidth = grafo.MeasureString(item.Text, Font).ToSize().Width;
                        if (textBoxWidth < txtWidth)
                            textBoxWidth = txtWidth;
                    }

                return buttonWidth + textBoxWidth;
            }
        }

        /// <summary>
        /// Null when there are no items or the index lies outside 0 to Length - 1, e.g. -1, or an
        /// index kept from a longer item list since SetItems does not reset it.
        /// </summary>
        public ComboBoxItem SelectedItem
        {
            get
            {
                if (_items == null) return null;
                if (_selectedIndex < 0 || _selectedIndex > _items.Length - 1) return null;
                return _items[_selectedIndex];
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // The value is not range-checked. Text and image change only when it hits an item;
            // otherwise the previous image stays. The popup selection, the event and the repaint
            // happen on every set, also when the value did not change.
            set
            {
                _selectedIndex = value;
                if (SelectedItem != null)
                {
                    _valueText = SelectedItem.Text;
                    // An item's SelectedItemImage takes precedence; PopupImage is the fallback for
                    // the closed combo.
                    _selectedImage = SelectedItem.SelectedItemImage ?? SelectedItem.PopupImage;
                }

                _popup.SelectIndex(_selectedIndex);
                SelectedValueChanged?.Invoke(this, new EventArgs());
                Refresh();
            }
        }

        public bool ShowOrangeBorder
        {
            get { return _showOrangeBorder; }
            set
            {
                _showOrangeBorder = value;
                RefreshBackgroundImages();
            }
        }

        public ContentAlignment TextAlign { get; set; }


        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Legt die Textfarbe der Textbox im enabled  Zustand fest.")]
        public Color EnabledTextColor
        {
            get { return _enabledTextColor; }
            set { _enabledTextColor = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Legt die Textfarbe der Textbox im disabled  Zustand fest.")]
        public Color DisabledTextColor
        {
            get { return _disabledTextColor; }
            set { _disabledTextColor = value; }
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Category("Appearance")]
        [Description("Legt die Hintergrundfarbe der Textbox im enabled  Zustand fest.")]
        public Color EnabledBackColor
        {
            // The back colours fill the control area in OnPaint; setting one reselects images and
            // repaints.
            get { return _enabledBackColor; }
            set
            {
                _enabledBackColor = value;
                RefreshBackgroundImages();
                Invalidate();
            }
        }

        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Category("Appearance")]
        [Description("Legt die Hintergrundfarbe der Textbox im disabled Zustand fest.")]
        public Color DisabledBackColor
        {
            get { return _disabledBackColor; }
            set
            {
                _disabledBackColor = value;
                RefreshBackgroundImages();
                Invalidate();
            }
        }

        /// <summary>
        /// This class's own flag: it picks the image set and the colours in OnPaint, and the mouse
        /// handlers ignore input while it is false.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                RefreshBackgroundImages();
            }
        }

        #endregion


        /// <summary>
        /// Order matters: InitializeDesign replaces the designer font and sets the colours, and
        /// InitHoffCombo creates the popup that SelectedIndex and SetItems use.
        /// </summary>
        public QuatenoCombo()
        {
            InitializeComponent();
            InitializeDesign();
            InitHoffCombo();

        }

        private void InitializeDesign()
        {
            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _disabledTextColor = Color.FromArgb(119, 119, 119);
            _enabledTextColor = Color.FromArgb(44, 44, 44);
            _enabledBackColor = Color.FromArgb(235, 235, 235);
            _disabledBackColor = Color.FromArgb(255, 255, 255);

        }

        #region public methods

        /// <summary>
        /// The items are copied into an array, so later changes to the source sequence are not
        /// seen. The popup gets 3 pixels more than its content height. SelectedIndex is kept as it
        /// was.
        /// </summary>
        public void SetItems(IEnumerable<ComboBoxItem> comboBoxItems)
        {
            _items = comboBoxItems.ToArray();
            _popup.PopupContent = _items;
            _animatedPopup.Height = _popup.ComboPopupHeight + 3;
        }

        /// <summary>
        /// Returns the first item whose EqualsValue accepts the value, or null when none matches or
        /// there are no items.
        /// </summary>
        public ComboBoxItem ComboBoxItemOf(object value)
        {
            return _items?.FirstOrDefault(item => item.EqualsValue(value));
        }

        /// <summary>
        /// Linear search with the same matching as ComboBoxItemOf; -1 when nothing matches.
        /// </summary>
        public int IndexOf(object value)
        {
            if (_items == null) return -1;
            for (var i = 0; i < _items.Length; i++)
            {
                if (_items[i].EqualsValue(value))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// The given dictionary replaces the whole set, so roles it lacks keep their current
        /// images; the control height then follows the tallest image.
        /// </summary>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> comboBackGrounds)
        {
            if (comboBackGrounds == null) return;
            _images = comboBackGrounds;
            RefreshBackgroundImages();
            ResizeHeightToPictures();

        }

        #endregion
        #region private methods

        /// <summary>
        /// An empty dictionary gives a height of 0.
        /// </summary>
        private void ResizeHeightToPictures()
        {
            var height = 0;
            foreach (var image in _images.Values)
            {
                if (height < image.Height)
                    height = image.Height;
            }

            Height = height;
        }

        /// <summary>
        /// The images dictionary must be filled before RefreshBackgroundImages, which reads it. The
        /// default set has no Active entries, so the orange border changes only the button image
        /// until SetBackGroundImages supplies them.
        /// </summary>
        private void InitHoffCombo()
        {
            _items = new ComboBoxItem[0];
            _strFormat = new StringFormat
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Near,
                Alignment = StringAlignment.Near
            };
            _images = new Dictionary<HControlImageName, Image>();
            _images = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.ButtonNormal, Resources.comboRounded_normal},
                {HControlImageName.ButtonDisabled, Resources.comboRounded_disabled},
                {HControlImageName.ButtonRollOver, Resources.comboRounded_rollover},
                {HControlImageName.InactiveLeft, Resources.Combo_Disabled_LeftBorder},
                {HControlImageName.InactiveCenter, Resources.Combo_Disabled_Center},
                {HControlImageName.InactiveRight, Resources.Combo_Disabled_RightBorder},
                {HControlImageName.NormalLeft, Resources.Combo_leer_LeftBorder},
                {HControlImageName.NormalCenter, Resources.Combo_leer_Center},
                {HControlImageName.NormalRight, Resources.Combo_leer_RightBorder}
            };
            RefreshBackgroundImages();

            TextAlign = ContentAlignment.MiddleRight;

            // The popup content is created here and wrapped by the animated popup; neither is
            // added to this control's Controls, which is why Dispose disposes the popup itself.
            _animatedPopup = new AnimatedPopup.AnimatedPopup(_popup = new QuatenoComboPopup());

            /* set animations */
            if (SystemInformation.IsComboBoxAnimationEnabled)
            {
                _animatedPopup.ShowingAnimation = PopupAnimations.TopToBottom | PopupAnimations.Slide;
                _animatedPopup.HidingAnimation = PopupAnimations.BottomToTop | PopupAnimations.Slide;
            }
            else
                _animatedPopup.HidingAnimation = _animatedPopup.ShowingAnimation = PopupAnimations.None;

            /* handle events */
            _popup.ItemClicked += On_PopupItemClicked;
            _animatedPopup.Closed += On_AnimatedPopupClosed;
        }

        /// <summary>
        /// The orange border wins over the enabled state; without it, Enabled chooses the normal or
        /// the disabled set. Each role is taken only if its key exists.
        /// </summary>
        private void RefreshBackgroundImages()
        {
            if (_showOrangeBorder)
            {
                if (_images.ContainsKey(HControlImageName.ButtonNormal)) _buttonImage = _images[HControlImageName.ButtonNormal];
                if (_images.ContainsKey(HControlImageName.ActiveLeft)) _leftBorderImage = _images[HControlImageName.ActiveLeft];
                if (_images.ContainsKey(HControlImageName.ActiveCenter)) _centerImage = _images[HControlImageName.ActiveCenter];
                if (_images.ContainsKey(HControlImageName.ActiveRight)) _rightBorderImage = _images[HControlImageName.ActiveRight];
            }
            else
            {
                if (Enabled)
                {
                    if (_images.ContainsKey(HControlImageName.ButtonNormal)) _buttonImage = _images[HControlImageName.ButtonNormal];
                    if (_images.ContainsKey(HControlImageName.NormalLeft)) _leftBorderImage = _images[HControlImageName.NormalLeft];
                    if (_images.ContainsKey(HControlImageName.NormalCenter)) _centerImage = _images[HControlImageName.NormalCenter];
                    if (_images.ContainsKey(HControlImageName.NormalRight)) _rightBorderImage = _images[HControlImageName.NormalRight];
                }
                else
                {
                    if (_images.ContainsKey(HControlImageName.ButtonDisabled)) _buttonImage = _images[HControlImageName.ButtonDisabled];
                    if (_images.ContainsKey(HControlImageName.InactiveLeft)) _leftBorderImage = _images[HControlImageName.InactiveLeft];
                    if (_images.ContainsKey(HControlImageName.InactiveCenter)) _centerImage = _images[HControlImageName.InactiveCenter];
                    if (_images.ContainsKey(HControlImageName.InactiveRight)) _rightBorderImage = _images[HControlImageName.InactiveRight];
                }
            }

            Refresh();
        }

        private void ShowButtonImageNormal()
        {
            if (_images.ContainsKey(HControlImageName.ButtonNormal)) _buttonImage = _images[HControlImageName.ButtonNormal];
            Refresh();
        }

        /// <summary>
        /// _buttonClicked decides the direction of the toggle. When opening, the popup takes this
        /// control's width and scrolls to the current selection.
        /// </summary>
        private void OpenCloseComboPopup()
        {
            if (_animatedPopup == null) return;
            if (_buttonClicked)
            {
                _animatedPopup.Close();
                _buttonClicked = false;
            }
            else
            {
                /* show popup */
                _animatedPopup.Width = Width;
                _popup.ScrollToIndex(SelectedIndex);
                _popup.KeyUpdDownAction = false;
                _animatedPopup.Show(this);
                _buttonClicked = true;
            }
        }

        private void ShowButtonImageRollOver()
        {
            if (_images.ContainsKey(HControlImageName.ButtonRollOver)) _buttonImage = _images[HControlImageName.ButtonRollOver];
            Refresh();
        }

        #endregion

        #region events

        /// <summary>
        /// Layout from left to right: left border at 0, centre image, right border, button flush
        /// with the right edge. Example: Width 153, borders 3 and 3, button 20 give a centre width
        /// of 127 starting at x 3.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var gr = e.Graphics;

            using (Brush br = new SolidBrush(Enabled ? _enabledBackColor : _disabledBackColor))
            {
                // The back colour is filled one pixel inside the edges before the images are drawn
                // over it.
                gr.FillRectangle(br, 1, 1, Width - 2, Height - 3);

            }
            /*
             * LeftBorder
             */
            int leftBorderWidth = 0;
            if (_leftBorderImage != null)
            {
                gr.DrawImage(_leftBorderImage, 0, 0,_leftBorderImage.Width, _leftBorderImage.Height);
                leftBorderWidth = _leftBorderImage.Width;
            }

            /*
             * draw w8 image
             */

            var w8Width = 0;
            if (_buttonImage != null)
            {
                gr.DrawImage(_buttonImage, Width - _buttonImage.Width, 0, _buttonImage.Width, _buttonImage.Height);
                w8Width = _buttonImage.Width;
            }

            /*
             * RightBorder
             */
            var rightBorderWidth = 0;
            if (_rightBorderImage != null)
            {
                gr.DrawImage(_rightBorderImage, Width - w8Width - _rightBorderImage.Width, 0, _rightBorderImage.Width, _rightBorderImage.Height);
                rightBorderWidth = _rightBorderImage.Width;
            }

            var w8Image = Width - w8Width - rightBorderWidth - leftBorderWidth;
            /*
             * fill complete back ground
             */
            if (_centerImage != null)
            {
                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // The centre image is scaled into the space between the borders; the flip wrap
                    // mode governs how pixels at its edges are sampled while scaling.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipX);
                    var newRectangle = new Rectangle(leftBorderWidth, 0, w8Image, _centerImage.Height);
                    gr.DrawImage(_centerImage, newRectangle, 0, 0, _centerImage.Width, _centerImage.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            /*
             * draw selected Text
             */
            string txt = SelectedItem != null ? SelectedItem.Text : "";
            Size txtSize = gr.MeasureString(txt, Font).ToSize();
            var x = 0f;

            var imgWidth = 0;
            if (_selectedImage != null)
            {
                // 5 pixels of gap between the image and the text.
                imgWidth = _selectedImage.Width + 5;
            }

            // MiddleLeft starts at the left border; MiddleRight puts image and text against the
            // right border but never left of the left border; any other value leaves x at 0.
            // Example with the layout above: text width 60 and no image give x = 153 - 20 - 3 - 60
            // = 70.
            switch (TextAlign)
            {
                case ContentAlignment.MiddleLeft:
                    x = leftBorderWidth;
                    break;
                case ContentAlignment.MiddleRight:
                    x = Width - w8Width - rightBorderWidth - txtSize.Width - imgWidth;
                    if (x < leftBorderWidth) x = leftBorderWidth;
                    break;
                case ContentAlignment.MiddleCenter:
                    break;
            }

            if (_selectedImage != null)
            {
                gr.DrawImage(_selectedImage, x, (Height - _selectedImage.Height) / 2f, _selectedImage.Width, _selectedImage.Height);
            }
            x += imgWidth;

            // The height centres the text vertically; the width is the centre area minus the
            // image, and the string format trims overflowing text with an ellipsis.
            var textRectangle = new RectangleF(x, (Height - txtSize.Height) / 2f, w8Image - imgWidth, txtSize.Height);

            gr.DrawString(txt, Font, new SolidBrush(Enabled ? EnabledTextColor : DisabledTextColor), textRectangle, _strFormat);
        }


        /// <summary>
        /// Runs on every close, whatever caused it: it resets the toggle and records the time for
        /// the check in MouseDown.
        /// </summary>
        private void On_AnimatedPopupClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ShowButtonImageNormal();
            _buttonClicked = false;
            _popupClosedTimeStamp = DateTime.Now;
        }

        /// <summary>
        /// The clicked index goes through the SelectedIndex setter, so the event and repaint happen
        /// as for a set from code.
        /// </summary>
        private void On_PopupItemClicked(object sender, ComboSelectedEventArg e)
        {
            _animatedPopup.Close();
            SelectedIndex = e.SelectedIndex;
        }


        /* die folgenden Ereignisse dienen der Steuerung der Buttons im normal, rollover und selected Bildern */
        private void On_QuatenoCombo_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Enabled)
                return;
            // A press within 200 ms after the popup closed does not toggle; it only shows the
            // rollover button. Example: closed at t, a press at t + 150 ms leaves the popup
            // closed; at t + 250 ms it opens.
            if ((DateTime.Now - _popupClosedTimeStamp).TotalMilliseconds > 200)
                OpenCloseComboPopup();
            else
                ShowButtonImageRollOver();
        }

        private void On_QuatenoCombo_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Enabled)
                return;
            ShowButtonImageRollOver();
        }

        private void On_QuatenoCombo_MouseLeave(object sender, EventArgs e)
        {
            if (!Enabled)
                return;
            // While the popup is open the rollover button stays after the pointer leaves.
            if (_buttonClicked)
                ShowButtonImageRollOver();
            else
                ShowButtonImageNormal();
        }

        /// <summary>
        /// Reacts to the base control's enabled change; the image choice itself reads this class's
        /// Enabled flag.
        /// </summary>
        private void On_QuatenoCombo_EnabledChanged(object sender, EventArgs e)
        {
            RefreshBackgroundImages();
        }

        #endregion

    }
}
