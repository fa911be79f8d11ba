/*
 * Implements one option row that draws a state image, followed by its text, both centred
 * vertically inside the padding, and forwards its Click as Clicked. IsActive and Enabled choose
 * the image through SetButtonImage, which invalidates the control. SetImages replaces the image
 * set and resizes the height to fit the tallest image. Value and EqualsValue let the owning group
 * find a row by value. Index is set only by the three-argument constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls.QuatenoRadioGroup
{
    public class HRadioGroupButton : UserControl
    {
        #region internal vars

        private Dictionary<HControlImageName, Image> _images;
        private Image _buttonImage;
        private bool _isActive;
        /// <summary>
        /// Pixel gap between the state image and the text.
        /// </summary>
        private const int DefaultTextOffsetX = 10;
        private IContainer components;

        #endregion

        #region public vars

        public event EventHandler<EventArgs> Clicked;

        /// <summary>
        /// Text des Buttons, verdeckt den Text der Basisklasse
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Größe des Buttons inkl Text.
        /// </summary>
        public new Size PreferredSize
        {
            // Width is text width + TextOffsetX + image width + horizontal padding; height is the
            // taller of image and text, plus vertical padding. For text 60x17, a 16x16 image and
            // padding 4,1,10,1, this gives 100x19.
            get
            {
                int maxWidth = 0;
                if (this._buttonImage != null)
                {
                    maxWidth = this._buttonImage.Width;
                }

                using (Graphics g = this.CreateGraphics())
                {
                    Size textSize = g.MeasureString(this.Text, this.Font).ToSize();
                    int height = this._buttonImage.Height > textSize.Height ? this._buttonImage.Height : textSize.Height;
                    height += this.Padding.Vertical;
                    return new Size(textSize.Width + this.TextOffsetX + maxWidth + Padding.Horizontal, height);
                }
            }
        }

        /// <summary>
        /// gibt an, ob der Button als aktiv anzusehen ist. ändert sich diese Einstellung, so ändert sich das Buttonbild.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this._isActive;
            }
            set
            {
                // Any change picks a new image and invalidates the control.
                this._isActive = value;
                this.SetButtonImage();
            }
        }

        public object Value { get; set; }

        /// <summary>
        /// Stays 0 for buttons made with the parameterless constructor.
        /// </summary>
        public int Index { get; private set; }

        public Color TextColor { get; set; }

        public int TextOffsetX { get; set; }

        #endregion

        /// <summary>
        /// InitializeDesign replaces the designer font with Segoe UI and sets DarkGray text. The
        /// three-argument constructor skips this, so AddButton supplies both values itself.
        /// </summary>
        public HRadioGroupButton()
        {
            this.InitializeComponent();
            this.InitializeDesign();
            this.InitImages();
            TextOffsetX = DefaultTextOffsetX;
        }

        public HRadioGroupButton(int index, object value, string valueText)
        {
            this.InitializeComponent();
            this.InitImages();

            Value = value;
            this.Index = index;
            Text = valueText;
            TextOffsetX = DefaultTextOffsetX;
        }

        /// <summary>
        /// testet die EqualsOperation für die Values von uns angedachte Typen. int, bool und String.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool EqualsValue(object value)
        {
            // Matches only when both values are int, both bool or both string. Null or mixed types
            // return false, so int 1 does not match string "1". String matching is case-sensitive.
            if (value != null)
            {
                if (value is int && Value is int)
                {
                    return ((int)value).Equals((int)Value);
                }
                if (value is bool && Value is bool)
                {
                    return ((bool)value).Equals((bool)Value);
                }
                if (value is string && Value is string)
                {
                    return ((string)value).Equals((string)Value);
                }
            }
            return false;
        }

        public void ResizeHeightToPictures()
        {
            int maxHeight = 0;
            // The result is the tallest image, for example 20 with padding 1 and 1 giving a height
            // of 22.
            foreach (Image image in this._images.Values)
            {
                if (maxHeight < image.Height)
                {
                    maxHeight = image.Height;
                }
            }

            this.Height = maxHeight + this.Padding.Top + this.Padding.Bottom;
        }

        /// <summary>
        /// Null is ignored. The image is chosen before the height is fitted to the new set.
        /// </summary>
        public void SetImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null)
            {
                return;
            }

            this._images = images;
            this.SetButtonImage();
            this.ResizeHeightToPictures();
        }

        private void InitializeDesign()
        {
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TextColor = Color.DarkGray;
        }

        private void InitImages()
        {
            // Default set used until SetImages replaces it. Starting with the normal image lets
            // PreferredSize and OnPaint work before any state change.
            this._images = new Dictionary<HControlImageName, Image>()
            {
                {HControlImageName.ButtonSelected, Resources.Radiobutton_active} ,
                {HControlImageName.ButtonNormal, Resources.Radiobutton_normal} ,
                {HControlImageName.ButtonDisabled, Resources.Radiobutton_inactive} ,
            };
            this._buttonImage = Resources.Radiobutton_normal;
        }

        private void SetButtonImage()
        {
            // A disabled button always takes the disabled image, whatever IsActive says. A missing
            // key keeps the previous image.
            if (this.Enabled)
            {
                if (this._isActive)
                {
                    if (this._images.ContainsKey(HControlImageName.ButtonSelected))
                    {
                        this._buttonImage = this._images[HControlImageName.ButtonSelected];
                    }
                }
                else
                {
                    if (this._images.ContainsKey(HControlImageName.ButtonNormal))
                    {
                        this._buttonImage = this._images[HControlImageName.ButtonNormal];
                    }
                }
            }
            else
            {
                if (this._images.ContainsKey(HControlImageName.ButtonDisabled))
                {
                    this._buttonImage = this._images[HControlImageName.ButtonDisabled];
                }
            }

            this.Invalidate();
        }

        private void HRadioGroupButton_Click(object sender, EventArgs e)
        {
            Clicked?.Invoke(this, new EventArgs());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int leftOffset = 0;
            var g = e.Graphics;

            int offsetSum = this.Padding.Top + this.Padding.Bottom;

            if (this._buttonImage != null)
            {
                // Centres the image within the padded height using integer division. For height
                // 27, padding 1 and 1 and a 16-pixel image, y is 1 + (25 - 16) / 2 = 5.
                g.DrawImage(this._buttonImage, this.Padding.Left, this.Padding.Top + ((this.Height - offsetSum) - this._buttonImage.Height) / 2, this._buttonImage.Width, this._buttonImage.Height);
                leftOffset = this.Padding.Left + this._buttonImage.Width;
            }
            Size textSize = g.MeasureString(this.Text, this.Font).ToSize();
            // Text x is the image's right edge plus TextOffsetX, for example 4 + 16 + 10 = 30.
            // Without an image, the text starts at TextOffsetX and ignores the left padding.
            PointF textCenter = new PointF(leftOffset + this.TextOffsetX, this.Padding.Top + ((this.Height - offsetSum) - textSize.Height) / 2f);
            g.DrawString(this.Text, this.Font, new SolidBrush(this.TextColor), textCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HRadioGroupButton
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "HRadioGroupButton";
            this.Padding = new Padding(4, 1, 10, 1);
            this.Size = new Size(114, 27);
            this.Click += new EventHandler(this.HRadioGroupButton_Click);
            this.ResumeLayout(false);
        }
    }
}
