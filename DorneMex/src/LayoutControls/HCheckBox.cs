/*
 * Draws and runs a custom check box. It keeps a Checked flag plus a visual state, takes the box
 * image, icon and back colour for that state from a keyed image dictionary, and paints box, icon,
 * label text, an optional image and an optional second text from left to right. Mouse and
 * enabled-change handlers push a requested state into State. Its setter forces Inactive while the
 * control is disabled and, on a real change, reapplies that state's images and repaints. Click
 * toggles Checked, which raises CheckedUnchecked only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls
{
    /// <summary>
    ///     HCheckBox
    /// </summary>
    public class HCheckBox : UserControl
    {
        #region private

        /// <summary>
        /// Images keyed by role. SetStateBehavior copies the entries for the current state into
        /// _iconImage and _backGroundImage, and ResizeHeightToPictures sizes the control from all
        /// entries.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        /// <summary>
        /// The icon and box image chosen last by SetStateBehavior; both are painted only while
        /// ShowCheckBox is true.
        /// </summary>
        private Image _iconImage;
        private Image _backGroundImage;
        /// <summary>
        /// Optional image drawn after the label text; null draws nothing and adds no width to
        /// PreferredSize.
        /// </summary>
        private Image _imageNextToText;
        private bool _checked;
        private string _textRightSide;
        private IContainer components;
        /// <summary>
        /// Starts as Normal and is written only by the State setter, which keeps it at Inactive
        /// while the control is disabled.
        /// </summary>
        private HButtonState _state = HButtonState.Normal;
        private bool _showCheckBox = true;
        /// <summary>
        /// Applied by SetStateBehavior: Active for Selected and Pressed, Hover for RollOver, Normal
        /// for Normal and Inactive. A new value shows only after the next state change, because the
        /// setters just store it.
        /// </summary>
        private Color _backgroundActiveColor = Color.Transparent;
        private Color _backgroundHoverColor = Color.Transparent;
        private Color _backgroundNormalColor = Color.Transparent;

        #endregion

        #region public

        /// <summary>
        ///     CheckedUnchecked wird bei Änderung von Checked ausgelöst
        /// </summary>
        public event EventHandler<EventArgs> CheckedUnchecked;

        /// <summary>
        ///     PreferredSize
        /// </summary>
        public Size PreferredSize
        {
            get
            {
                // The box width comes from the ButtonNormal entry only and counts as 0 when that
                // key is missing.
                var buttonWidth = _images.ContainsKey(HControlImageName.ButtonNormal) ? _images[HControlImageName.ButtonNormal].Width : 0;
                var imageWidth = _imageNextToText?.Width ?? 0;

                // Null or empty text adds nothing and is not measured. It is measured on an image:
                // CreateGraphics would make the box's window before its parent's.
                var width = string.IsNullOrEmpty(Text) ? 0 : Graphics.FromImage(new Bitmap(1, 1)).MeasureString(Text, Font).ToSize().Width;
                var widthRightSide = string.IsNullOrEmpty(_textRightSide) ? 0 : Graphics.FromImage(new Bitmap(1, 1)).MeasureString(_textRightSide, Font).ToSize().Width;

                // Example: a 20-pixel ButtonNormal image, Text measuring 60, no image or
                // right-side text, and the default padding of 0 left and 5 right give 85; the
                // height is the current Height. This is not an override, so a Control reference
                // reads the base PreferredSize.
                return new Size(imageWidth + width + widthRightSide + buttonWidth + Padding.Left + Padding.Right, Height);
            }
        }

        /// <summary>
        ///     ImageNextToText
        /// </summary>
        public Image ImageNextToText
        {
            // Write-only; the setter does not repaint, so the image appears on the next paint.
            set => _imageNextToText = value;
        }

        /// <summary>
        ///     Wenn true wird das Bild für Checkbox angezeigt.
        /// </summary>
        public bool ShowCheckBox
        {
            get => _showCheckBox;
            // The setter does not repaint; box and icon appear or vanish on the next paint.
            set => _showCheckBox = value;
        }

        /// <summary>
        ///     BackgroundActiveColor
        /// </summary>
        public Color BackgroundActiveColor
        {
            get => _backgroundActiveColor;
            set => _backgroundActiveColor = value;
        }

        /// <summary>
        ///     BackgroundHoverColor
        /// </summary>
        public Color BackgroundHoverColor
        {
            get => _backgroundHoverColor;
            set => _backgroundHoverColor = value;
        }

        /// <summary>
        ///     BackgroundNormalColor
        /// </summary>
        public Color BackgroundNormalColor
        {
            get => _backgroundNormalColor;
            set => _backgroundNormalColor = value;
        }

        /// <summary>
        ///     Checked
        /// </summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                // The field is updated before the event fires, so handlers read the new Checked
                // value.
                if (_checked != value)
                {
                    _checked = value;
                    CheckedUnchecked?.Invoke(this, new EventArgs());
                }

                // Reassigned even when the value is unchanged, so setting Checked also returns a
                // hover or pressed look to Selected or Normal. The State setter repaints only if
                // this differs from the current state.
                State = _checked ? HButtonState.Selected : HButtonState.Normal;
            }
        }

        /// <summary>
        ///     Wert der beim Eintreten des Ereignisses 'CheckedUnchecked' zur Verfügung gestellt wird.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        ///     Farbe, die zugewiesen wird, wenn die Checkbox nicht gecheckt ist.
        /// </summary>
        public Color TextColorUnchecked { get; set; }

        /// <summary>
        ///     Farbe, die zugewiesen wird, wenn die Checkbox gecheckt ist.
        /// </summary>
        public Color TextColorChecked { get; set; }

        /// <summary>
        ///     Farbe, die zugewiesen wird, wenn die Checkbox deaktiviert ist.
        /// </summary>
        public Color TextColorDisabled { get; set; }

        /// <summary>
        ///     Farbe, die zugewiesen wird, wenn die Maus über der Checkbox steht.
        /// </summary>
        public Color TextColorHover { get; set; }

        /// <summary>
        ///     Der Text, der neben der Checkbox steht.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Die Optionsbezeichnung.")]
        public sealed override string Text
        {
            get => base.Text;
            set => base.Text = value;
        }
        
        /// <summary>
        ///     TextRightSide
        /// </summary>
        public string TextRightSide
        {
            get => _textRightSide;
            set => _textRightSide = value;
        }
        #endregion

        #region protected

        /// <summary>
        ///     State -> Zustand der Checkbox. Hat Einfluss auf das Zeichnen der Checkbox.
        /// </summary>
        protected HButtonState State
        {
            get => _state;
            set
            {
                var oldState = _state;
                // The field is written before SetStateBehavior runs because that method switches
                // on State, which reads this field.
                _state = Enabled ? value : HButtonState.Inactive;
                if (oldState != _state)
                {
                    SetStateBehavior();
                    Refresh();
                }
            }
        }

        #endregion

        #region ctors

        /// <summary>
        ///     HCheckBox
        /// </summary>
        public HCheckBox()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Init runs after InitializeComponent so its BackColor and images replace the designer
            // values. With state Normal and no ButtonNormal image, Init leaves no box image set.
            Init();
        }

        /// <summary>
        ///     HCheckBox
        /// </summary>
        public HCheckBox(object value, string valueText)
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            Init();
            Value = value;
            Text = valueText;
        }
        #endregion

        #region public methods

        /// <summary>
        ///     SetImages
        /// </summary>
        public void SetImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null)
            {
                return;
            }

            _images = images;
            // SetStateBehavior only overwrites images whose keys exist. An image from the previous
            // set stays in use when the new set lacks that key, except that the normal state
            // draws no box image without a ButtonNormal entry.
            SetStateBehavior();
            ResizeHeightToPictures();
        }

        #endregion

        #region private methods

        /// <summary>
        ///     Init
        /// </summary>
        private void Init()
        {
            // The default set has no ButtonNormal entry, so an unchecked box paints no box image
            // until SetImages supplies one. Init does not fit the height to these images.
            _images = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.ButtonSelected, Resources.Checkbox_ok},
                {HControlImageName.ButtonDisabled, Resources.Checkbox}
            };

            TextColorChecked = Color.Blue;
            TextColorUnchecked = Color.Red;
            TextColorHover = Color.Green;
            TextColorDisabled = Color.Yellow;

            SetStateBehavior();
            Refresh();
        }

        /// <summary>
        ///     Höhe auf Höhe der Bilder einstellen
        /// </summary>
        private void ResizeHeightToPictures()
        {
            // The height is taken from the tallest image in the whole dictionary, whatever state
            // that image belongs to, plus top and bottom padding.
            var maxHeight = 0;
            foreach (var image in _images.Values)
            {
                if (maxHeight < image.Height)
                {
                    maxHeight = image.Height;
                }
            }

            // Example: images 16 and 20 pixels tall with the default padding of 2 and 2 give 24;
            // an empty dictionary leaves only the 4 pixels of padding.
            Height = maxHeight + Padding.Top + Padding.Bottom;
        }

        /// <summary>
        ///     SetStateBehavior
        /// </summary>
        private void SetStateBehavior()
        {
            if (_images == null)
            {
                return;
            }

            // Each case replaces an image only when its key exists, so a missing key keeps the
            // previous state's image. Normal is the only case that clears the box image when its
            // key is absent.
            switch (State)
            {
                case HButtonState.Selected:
                case HButtonState.Pressed:
                    if (_images.ContainsKey(HControlImageName.IconActive))
                    {
                        _iconImage = _images[HControlImageName.IconActive];
                    }

                    if (_images.ContainsKey(HControlImageName.ButtonSelected))
                    {
                        _backGroundImage = _images[HControlImageName.ButtonSelected];
                    }

                    BackColor = _backgroundActiveColor;
                    break;

                case HButtonState.Normal:
                    if (_images.ContainsKey(HControlImageName.IconNormal))
                    {
                        _iconImage = _images[HControlImageName.IconNormal];
                    }

                    if (_images.ContainsKey(HControlImageName.ButtonNormal))
                    {
                        _backGroundImage = _images[HControlImageName.ButtonNormal];
                    }
                    else
                    {
                        _backGroundImage = null;
                    }

                    BackColor = _backgroundNormalColor;
                    break;

                // Only the icon and back colour change, so the box image of the previous state
                // stays visible while hovering.
                case HButtonState.RollOver:
                    if (_images.ContainsKey(HControlImageName.IconHover))
                    {
                        _iconImage = _images[HControlImageName.IconHover];
                    }

                    BackColor = _backgroundHoverColor;
                    break;

                case HButtonState.Inactive:
                    if (_images.ContainsKey(HControlImageName.IconInactive))
                    {
                        _iconImage = _images[HControlImageName.IconInactive];
                    }

                    if (_images.ContainsKey(HControlImageName.ButtonDisabled))
                    {
                        _backGroundImage = _images[HControlImageName.ButtonDisabled];
                    }

                    BackColor = _backgroundNormalColor;
                    break;
            }
        }

        #endregion

        #region overrides

        /// <summary>
        ///     Zeichnet die Komponenten neu
        /// </summary>
        protected override //NOSONAR
            void OnPaint(
                PaintEventArgs
                    e)
        {
            base.OnPaint(e);

            var g = e.Graphics;
            int left;
            var buttonWidth = 0;
            var buttonHeight = 0;
            // The box is drawn at the left padding and centred vertically, and the text start
            // moves past it. With ShowCheckBox false or no box image, the text starts at the left
            // padding.
            if (_backGroundImage != null && _showCheckBox)
            {
                g.DrawImage(_backGroundImage,
                    Padding.Left,
                    (Height - _backGroundImage.Height) / 2f,
                    _backGroundImage.Width,
                    _backGroundImage.Height);
                left = _backGroundImage.Width + Padding.Left;
                buttonWidth = _backGroundImage.Width;
                buttonHeight = _backGroundImage.Height;
            }
            else
            {
                left = Padding.Left;
            }

            if (_iconImage != null && _showCheckBox)
            {
                // The icon is centred horizontally on the box and vertically within the box
                // height, counted from the top padding.
                var x = buttonWidth / 2 - _iconImage.Width / 2 + Padding.Left;
                var y = Padding.Top + (buttonHeight / 2 - _iconImage.Height / 2);
                g.DrawImage(_iconImage, new RectangleF(x, y, _iconImage.Width, _iconImage.Height));
            }

            // A disabled control always uses TextColorDisabled. Otherwise hovering wins over
            // Checked, so a checked box under the pointer gets TextColorHover; Pressed or Checked
            // gives TextColorChecked, and anything else gives TextColorUnchecked.
            var foreColor = Enabled
                ? State == HButtonState.RollOver
                        ? TextColorHover
                        : State == HButtonState.Pressed || Checked
                            ? TextColorChecked
                            : TextColorUnchecked
                    : TextColorDisabled;

            var textSize = new SizeF(0, 0);
            if (!string.IsNullOrEmpty(Text))
            {
                textSize = g.MeasureString(Text, Font);
                left += 5;
                var point = new PointF(left, (Height - textSize.Height) / 2);
                g.DrawString(Text, Font, new SolidBrush(foreColor), point);
            }

            var widthImageNextToText = 0;
            if (_imageNextToText != null)
            {
                widthImageNextToText = _imageNextToText.Width;
                // The image follows the text after a 5-pixel gap; with no text, textSize stays 0
                // and the image starts 5 pixels after the box.
                left = left + (int)textSize.Width + 5;
                var top = (int)((Height - _imageNextToText.Height) / 2f);
                g.DrawImage(_imageNextToText, new System.Drawing.Rectangle(left, top, widthImageNextToText, _imageNextToText.Height));
            }

            if (!string.IsNullOrEmpty(_textRightSide))
            {
                var textSizeRightSide = g.MeasureString(_textRightSide, Font);
                // Example with left padding 0 and a 20-pixel box: text at 25, 60 wide; image at 25
                // + 60 + 5 = 90, 16 wide; right text at 90 + 16 + 5 = 111.
                left = left + widthImageNextToText + 5;
                var point = new PointF(left, (Height - textSizeRightSide.Height) / 2);
                g.DrawString(_textRightSide, Font, new SolidBrush(foreColor), point);
            }
        }

        /// <summary>
        ///     Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region events

        /// <summary>
        ///     HCheckBox_Click
        /// </summary>
        private void HCheckBox_Click(object sender, EventArgs e)
        {
            Checked = !_checked;
        }

        /// <summary>
        ///     HCheckBox_DoubleClick
        /// </summary>
        private void HCheckBox_DoubleClick(object sender, EventArgs e)
        {
            // WinForms delivers the second click of a quick pair as DoubleClick instead of Click,
            // so toggling here as well makes each click count.
            Checked = !_checked;
        }

        /// <summary>
        ///     HCheckBox_MouseEnter
        /// </summary>
        private void HCheckBox_MouseEnter(object sender, EventArgs e) //NOSONAR
        {
            // Refresh repaints even when State was already RollOver and its setter skipped the
            // repaint.
            State = HButtonState.RollOver;
            Refresh();
        }

        /// <summary>
        ///     HCheckBox_MouseLeave
        /// </summary>
        private void HCheckBox_MouseLeave(object sender, EventArgs e) //NOSONAR
        {
            State = Checked ? HButtonState.Selected : HButtonState.Normal;
            Refresh();
        }

        /// <summary>
        ///     HCheckBox_MouseDown
        /// </summary>
        private void HCheckBox_MouseDown(object sender, MouseEventArgs e) //NOSONAR
        {
            // Pressing previews the toggled look: an unchecked box shows Pressed, drawn like
            // Selected, and a checked box shows Normal.
            State = Checked ? HButtonState.Normal : HButtonState.Pressed;
            Refresh();
        }

        /// <summary>
        ///     HCheckBox_MouseUp
        /// </summary>
        private void HCheckBox_MouseUp(object sender, MouseEventArgs e) //NOSONAR
        {
            // WinForms raises Click before MouseUp, so Checked is already toggled here and the
            // state matches its new value.
            State = Checked ? HButtonState.Selected : HButtonState.Normal;
            Refresh();
        }

        /// <summary>
        ///     HCheckBox_EnabledChanged
        /// </summary>
        private void HCheckBox_EnabledChanged(object sender, EventArgs e) //NOSONAR
        {
            // Sent through the State setter, this becomes Inactive while disabled and the
            // Checked-based state once the control is enabled again.
            State = Checked ? HButtonState.Selected : HButtonState.Normal;
            Refresh();
        }

        #endregion

        #region designer

        /// <summary>
        ///     InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            Font = new Font("Segoe UI Light", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "HCheckBox";
            Padding = new Padding(0, 2, 5, 2);
            Size = new Size(133, 33);
            EnabledChanged += HCheckBox_EnabledChanged;
            Click += HCheckBox_Click;
            DoubleClick += HCheckBox_DoubleClick;
            MouseDown += HCheckBox_MouseDown;
            MouseEnter += HCheckBox_MouseEnter;
            MouseLeave += HCheckBox_MouseLeave;
            MouseUp += HCheckBox_MouseUp;
            ResumeLayout(false);
        }

        #endregion
    }
}
