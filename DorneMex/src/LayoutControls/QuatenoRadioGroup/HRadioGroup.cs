/*
 * Implements a radio-button group as a user control that holds HRadioGroupButton children, docked
 * top-down or side by side, and tracks which of them is selected. A child's Clicked event sets
 * SelectedIndex. That setter updates each child's IsActive through ChangeSelectionState, raises
 * SelectedValueChanged and repaints. In single-choice mode a child is active only when its Index
 * equals the selected index; in multiple-choice mode the clicked child toggles. Optional frame
 * images are supplied by SetBackGroundImages and switched on by AlignBackgroundMarker. They are
 * copied into eight piece fields that OnPaint draws as corners and edges. The Font and ItemsColor
 * setters push their values to existing children, and AddButton gives each new child the current
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DorneMex.Properties;
// ReSharper disable InconsistentNaming

namespace DorneMex.LayoutControls.QuatenoRadioGroup
{
    public class HRadioGroup : UserControl
    {
        #region internal vars

        /// <summary>
        /// Children in add order. A button made by AddButton gets Index equal to the list count at
        /// that moment. The two designer buttons keep the default Index of 0, so the first
        /// AddButton after the constructor gets Index 2.
        /// </summary>
        private readonly List<HRadioGroupButton> _items;
        /// <summary>
        /// Starts at 0 in the constructor and is never range-checked; SelectedValue returns null
        /// when it falls outside the list.
        /// </summary>
        private int _selectedIndex;

        /// <summary>
        /// Buttonbilder keys: 
        /// <br></br>
        /// normal
        /// <br></br>
        /// active
        /// <br></br>
        /// disabled
        /// </summary>
        private Dictionary<HControlImageName, Image> _buttonImages;

        /// <summary>
        /// keys:
        /// <br></br>
        /// leftTop Bild
        /// <br></br>
        /// leftCenter Bild (Rahmen wird oben und unten gestretched)
        /// <br></br>
        /// leftBottom Bild
        /// <br></br>
        /// centerTop Bild (Rahmen wird links und rechts gestretched)
        /// <br></br>
        /// centerBottom Bild 
        /// <br></br>
        /// rightTop Bild
        /// <br></br>
        /// rightCenter Bild (Rahmen wird oben und unten gestretched)
        /// <br></br>
        /// rightBottom Bild 
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;

        /// <summary>
        /// The eight frame pieces are filled by RefreshBackgroundImages; OnPaint skips any piece
        /// that is null.
        /// </summary>
        private Image _leftTopImage;

        private Image _leftCenterImage;

        private Image _leftBottomImage;

        private Image _centerTopImage;

        private Image _centerBottomImage;

        private Image _rightTopImage;

        private Image _rightCenterImage;

        private Image _rightBottomImage;
        /// <summary>
        /// Written only through MultipleChoise and read only in ChangeSelectionState.
        /// </summary>
        private bool _multiChoise;
        /// <summary>
        /// When true, RefreshBackgroundImages takes the frame pieces from _images; when false, it
        /// clears them.
        /// </summary>
        private bool _alignBackgroundMarker;
        private Color _itemsColor;

        private IContainer components;
        private HRadioGroupButton hRadioButton1;
        private HRadioGroupButton hRadioButton2;

        #endregion

        /// <summary>
        /// Raised on every SelectedIndex assignment, including clicks and repeated values, after
        /// the children's IsActive states are updated.
        /// </summary>
        public event EventHandler<EventArgs> SelectedValueChanged;

        #region public vars

        /// <summary>
        /// Hides rather than overrides base.Size, so the button resizing below runs only when Size
        /// is set through an HRadioGroup reference.
        /// </summary>
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;

                //hier auch die Button breite mit anpassen 
                //Logik: fall 3 Buttons:
                // button1Breite = button1.PreferredSize.Width - sizeDifference/3
                // button2Breite = button2.PreferredSize.Width - sizeDifference/3
                // button3Breite = button3.PreferredSize.Width - sizeDifference/3

                if (this._items != null)
                {
                    foreach (HRadioGroupButton b in this._items)
                    {
                        // Each button shrinks by an equal share of the gap to the preferred width,
                        // using integer division. For example, preferred width 200 set to 169 with
                        // two buttons gives 31 / 2 = 15 pixels off each. The division sits inside
                        // the loop, so an empty list never divides.
                        b.Width = b.PreferredSize.Width - (this.PreferredSize.Width - value.Width) / this._items.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Größe aller Buttons + 10 in der Höhe (wegen des Backgroundfargen Runters /Akzentes)
        /// </summary>
        public new Size PreferredSize
        {
            // Top-down: the width is the widest child and the height is the sum of the children.
            // Side by side: the width is the sum and the height is the tallest child. For children
            // of 80x27 and 100x27 this gives 100x64 top-down or 180x37 side by side, counting the
            // extra 10.
            get
            {
                int maxWidth = 0;
                int combinedHeight = 0;

                if (this._items != null)
                {
                    foreach (HRadioGroupButton b in this._items)
                    {
                        if (TopDownAlignment)
                        {
                            if (maxWidth < b.PreferredSize.Width)
                            {
                                maxWidth = b.PreferredSize.Width;
                            }

                            combinedHeight += b.PreferredSize.Height;
                        }
                        else
                        {
                            if (combinedHeight < b.PreferredSize.Height)
                            {
                                combinedHeight = b.PreferredSize.Height;
                            }

                            maxWidth += b.PreferredSize.Width;
                        }
                    }
                }

                return new Size(maxWidth, combinedHeight + 10);
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Sets the base font first, so the loop below copies the new value to every child.
                base.Font = value;
                if (this._items != null && this._items.Count > 0)
                {
                    foreach (HRadioGroupButton b in this._items)
                    {
                        b.Font = this.Font;
                    }
                }
            }
        }

        /// <summary>
        /// welcher Button ist gerade gesetzt, kann nur bei Multichoise auch -1 sein
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this._selectedIndex;
            }
            // ChangeSelectionState runs before the event, so handlers already see the updated
            // IsActive states and SelectedValues. In single-choice mode -1 deactivates every
            // child. In multiple-choice mode, assigning the same index again toggles that child
            // back.
            set
            {
                this._selectedIndex = value;
                this.ChangeSelectionState();
                SelectedValueChanged?.Invoke(this, new EventArgs());
                this.Refresh();
            }
        }

        /// <summary>
        /// Gibt den Value des ausgewählten Controls zurück.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                if (this._items == null)
                {
                    return null;
                }

                // Only an index inside the list returns a value; -1 or a stale index after
                // ClearItems yields null.
                if (this._selectedIndex >= 0 && this._selectedIndex <= this._items.Count - 1)
                {
                    return this._items[this._selectedIndex].Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gibt eine Liste aller derzeitig gewählten Values zurück. 
        /// </summary>
        public List<object> SelectedValues
        {
            get
            {
                if (_items == null)
                {
                    return null;
                }

                // Collects values from children whose IsActive is true, in list order. It works in
                // both modes, and the result is empty when none are active.
                return _items.Where(button => button.IsActive).Select(button => button.Value).ToList();
            }
        }

        /// <summary>
        /// aktiviert den Multichoise Modus, das heisst mehrere Buttons können gesetzt werden. Ein Klick auf einen Button schaltet dessen Zustand um.
        /// </summary>
        public bool MultipleChoise
        {
            // Only stores the flag; current IsActive states stay as they are until the next
            // SelectedIndex assignment.
            set
            {
                this._multiChoise = value;
            }
        }

        /// <summary>
        /// Farbe der Schrift der Items in Normalzustand 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Farbe der Items")]
        public Color ItemsColor
        {
            get
            {
                return this._itemsColor;
            }
            set
            {
                // Stores the colour and copies it to existing children; AddButton applies it to
                // later ones.
                this._itemsColor = value;
                if (this._items != null && this._items.Count > 0)
                {
                    foreach (HRadioGroupButton b in this._items)
                    {
                        b.TextColor = this._itemsColor;
                    }
                }
            }
        }

        public bool AlignBackgroundMarker
        {
            get
            {
                return this._alignBackgroundMarker;
            }
            set
            {
                // RefreshBackgroundImages reads _images when this is true; until SetBackGroundImages
                // has run, no frame is drawn.
                this._alignBackgroundMarker = value;
                // Rebuilds the frame pieces from the new flag and repaints straight away.
                RefreshBackgroundImages();
            }
        }

        /// <summary>
        /// Buttonausrichtung
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Buttonausrichtung")]
        public bool TopDownAlignment { get; set; } = true;

        #endregion

        /// <summary>
        /// InitializeDesign runs while _items is still null. Its Font and ItemsColor reach only the
        /// group, and the two designer buttons keep their designer settings.
        /// </summary>
        public HRadioGroup()
        {
            this.InitializeComponent();
            this.InitializeDesign();
            // The designer buttons enter the list here, so Count is 2 before any AddButton call.
            this._items = new List<HRadioGroupButton>
            {
                this.hRadioButton1
                ,this.hRadioButton2
            };
            // hRadioButton1 is set active in the designer, but no ChangeSelectionState call is
            // made here.
            this._selectedIndex = 0;
        }

        private void InitializeDesign()
        {
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ItemsColor = Color.DarkGray;
        }

        /// <summary>
        /// Removes every child control, including the designer buttons, and empties the list.
        /// AddButton then numbers new buttons from 0 again.
        /// </summary>
        public void ClearItems()
        {
            this._items?.Clear();
            this.Controls.Clear();
        }

        /// <summary>
        /// Null is ignored and the previous set is kept. Only buttons added afterwards receive
        /// these images.
        /// </summary>
        public void SetButtonImages(Dictionary<HControlImageName, Image> buttonImages)
        {
            if (buttonImages == null)
            {
                return;
            }

            this._buttonImages = buttonImages;
        }

        /// <summary>
        /// Null is ignored. Otherwise the dictionary is stored and the frame pieces are rebuilt,
        /// which draws nothing unless AlignBackgroundMarker is true.
        /// </summary>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> backGroundsPics)
        {
            if (backGroundsPics == null)
            {
                return;
            }
            this._images = backGroundsPics;
            this.RefreshBackgroundImages();
        }

        /// <summary>
        /// Builds a button whose Index is the current list count, gives it the stored button
        /// images, colour and font, and wires its click to the selection logic.
        /// </summary>
        public HRadioGroupButton AddButton(object value, string valueText)
        {
            HRadioGroupButton temp = new HRadioGroupButton(this._items.Count, value, valueText);
            if (this._buttonImages != null)
            {
                temp.SetImages(this._buttonImages);
            }
            this._items.Add(temp);
            this.Controls.Add(temp);
            // Docking is fixed when the button is added, so changing TopDownAlignment later does
            // not re-dock existing buttons.
            temp.Dock = this.TopDownAlignment ? DockStyle.Top : DockStyle.Left;
            // Docked controls are laid out from the back of the z-order, so bringing each new
            // button to the front places it after the earlier ones, below them or to their right.
            temp.BringToFront();
            temp.TextColor = this.ItemsColor;
            temp.Font = Font;
            temp.Clicked += OnRadioGroupButton_Click;
            return temp;
        }


        /// <summary>
        /// gibt den Index eines Buttons zurück, welcher den Übergebenen Value besitzt. Gibt -1 zurück, falls nicht gefunden.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int GetIndexOf(object value)
        {
            // Returns the Index of the first child whose EqualsValue matches; that is the button's
            // stored Index, not its list position. Only int, bool and string values can match.
            if (_items == null)
            {
                return -1;
            }

            foreach (HRadioGroupButton rg in _items)
            {
                if (rg.EqualsValue(value))
                {
                    return rg.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Setzt den Aktiv-Zustand der Buttons anhand des gewählten Index.
        /// </summary>
        private void ChangeSelectionState()
        {
            if (this._items == null)
            {
                return;
            }

            // Single-choice mode sets every child active or inactive by index. Multiple-choice
            // mode toggles only matching children and leaves the rest unchanged.
            foreach (HRadioGroupButton item in this._items)
            {
                if (this._multiChoise)
                {
                    if (item.Index == this._selectedIndex)
                    {
                        item.IsActive = !item.IsActive;
                    }
                }
                else
                {
                    item.IsActive = item.Index == this._selectedIndex;
                }
            }
        }

        /// <summary>
        /// Looks up each of the eight Active* keys; a missing key leaves that piece null, so it is
        /// not drawn.
        /// </summary>
        protected void RefreshBackgroundImages()
        {
            if (this._alignBackgroundMarker && this._images != null)
            {
                this._leftTopImage = this._images.ContainsKey(HControlImageName.ActiveLeftTop) ? this._images[HControlImageName.ActiveLeftTop] : null;
                this._leftCenterImage = this._images.ContainsKey(HControlImageName.ActiveLeftCenter) ? this._images[HControlImageName.ActiveLeftCenter] : null;
                this._leftBottomImage = this._images.ContainsKey(HControlImageName.ActiveLeftBottom) ? this._images[HControlImageName.ActiveLeftBottom] : null;

                this._centerTopImage = this._images.ContainsKey(HControlImageName.ActiveCenterTop) ? this._images[HControlImageName.ActiveCenterTop] : null;
                this._centerBottomImage = this._images.ContainsKey(HControlImageName.ActiveCenterBottom) ? this._images[HControlImageName.ActiveCenterBottom] : null;

                this._rightTopImage = this._images.ContainsKey(HControlImageName.ActiveRightTop) ? this._images[HControlImageName.ActiveRightTop] : null;
                this._rightCenterImage = this._images.ContainsKey(HControlImageName.ActiveRightCenter) ? this._images[HControlImageName.ActiveRightCenter] : null;
                this._rightBottomImage = this._images.ContainsKey(HControlImageName.ActiveRightBottom) ? this._images[HControlImageName.ActiveRightBottom] : null;
            }
            else
            {
                // With the flag off or no dictionary, every piece becomes null and OnPaint draws
                // no frame.
                if (this.Enabled)
                {
                    this._leftTopImage = null;
                    this._leftBottomImage = null;
                    this._leftCenterImage = null;
                    this._rightTopImage = null;
                    this._rightBottomImage = null;
                    this._rightCenterImage = null;
                    this._centerBottomImage = null;
                    this._centerTopImage = null;
                }
                else
                {
                    this._leftTopImage = null;
                    this._leftBottomImage = null;
                    this._leftCenterImage = null;
                    this._rightTopImage = null;
                    this._rightBottomImage = null;
                    this._rightCenterImage = null;
                    this._centerBottomImage = null;
                    this._centerTopImage = null;
                }
            }

            // Refresh repaints synchronously rather than waiting for the next paint message.
            this.Refresh();
        }

        /// <summary>
        /// Draws the corners at their natural size, then fills the edges between them. For example,
        /// height 79 with left corner heights of 8 and 8 gives a left edge 63 pixels tall starting
        /// at y 8.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;

            int borderLeftWidth = 0;
            int borderTopHeight = 0;

            if (this._leftTopImage != null)
            {
                g.DrawImage(this._leftTopImage, 0, 0, this._leftTopImage.Width, this._leftTopImage.Height);
                borderLeftWidth = this._leftTopImage.Width;
                borderTopHeight = this._leftTopImage.Height;
            }

            int borderBottomHeight = 0;
            int borderBottomWidth = 0;
            if (this._leftBottomImage != null)
            {
                g.DrawImage(this._leftBottomImage, 0, this.Height - this._leftBottomImage.Height, this._leftBottomImage.Width, this._leftBottomImage.Height);
                borderBottomHeight = this._leftBottomImage.Height;
                borderBottomWidth = this._leftBottomImage.Width;
            }

            //Links center
            if (this._leftCenterImage != null)
            {
                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // Source and destination share the image width, so only the height is scaled.
                    // The wrap mode sets how pixels past the source edge are sampled during that
                    // scaling.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipY);

                    int height = this.Height - borderTopHeight - borderBottomHeight;
                    Rectangle destRect = new Rectangle(0, borderTopHeight, this._leftCenterImage.Width, height);

                    //das muss so gemacht werden, dass Image quer nicht gestretched wird.
                    g.DrawImage(this._leftCenterImage, destRect, 0, 0, this._leftCenterImage.Width, this._leftCenterImage.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            int borderRightWidth = 0;
            int borderTopHeightRight = 0;
            if (this._rightTopImage != null)
            {
                //Höhen/Breiten Bestimmung
                borderRightWidth = this._rightTopImage.Width;
                g.DrawImage(this._rightTopImage, this.Width - borderRightWidth, 0, this._rightTopImage.Width, this._rightTopImage.Height);
                borderTopHeightRight = this._rightTopImage.Height;
            }

            int borderBottomHeightRight = 0;
            int borderBottomWidthRight = 0;
            if (this._rightBottomImage != null)
            {
                g.DrawImage(this._rightBottomImage, this.Width - this._rightBottomImage.Width, this.Height - this._rightBottomImage.Height, this._rightBottomImage.Width, this._rightBottomImage.Height);
                borderBottomHeightRight = this._rightBottomImage.Height;
                borderBottomWidthRight = this._rightBottomImage.Width;
            }

            //Rechts center
            if (this._rightCenterImage != null)
            {
                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipY);

                    // Uses the right-hand corner heights, so the right edge fits its own corners
                    // even when they differ from the left ones.
                    int height = this.Height - borderTopHeightRight - borderBottomHeightRight;
                    Rectangle destRect = new Rectangle(this.Width - this._rightCenterImage.Width, borderTopHeightRight, this._rightCenterImage.Width, height);

                    //das muss so gemacht werden, dass Image quer nicht gestretched wird.
                    g.DrawImage(this._rightCenterImage, destRect, 0, 0, this._rightCenterImage.Width, this._rightCenterImage.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            //Oben Center
            if (this._centerTopImage != null)
            {
                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipX);

                    // Spans from the left-top corner width to the right-top corner width. A
                    // missing corner counts as 0, so the edge then runs to the control border.
                    int width = this.Width - borderLeftWidth - borderRightWidth;
                    Rectangle destRect = new Rectangle(borderLeftWidth, 0, width, this._centerTopImage.Height);

                    //das muss so gemacht werden, dass Image quer nicht gestretched wird.
                    g.DrawImage(this._centerTopImage, destRect, 0, 0, this._centerTopImage.Width, this._centerTopImage.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            //Unten Center
            if (this._centerBottomImage != null)
            {
                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipX);

                    // Uses the bottom corner widths rather than the top ones, so the bottom edge
                    // fits its own corners.
                    int width = this.Width - borderBottomWidth - borderBottomWidthRight;
                    Rectangle destRect = new Rectangle(borderBottomWidth, this.Height - this._centerBottomImage.Height, width, this._centerBottomImage.Height);

                    //das muss so gemacht werden, dass Image quer nicht gestretched wird.
                    g.DrawImage(this._centerBottomImage, destRect, 0, 0, this._centerBottomImage.Width, this._centerBottomImage.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
        }

        private void OnRadioGroupButton_Click(object sender, EventArgs e)
        {
            // Only HRadioGroupButton senders change the selection; anything else is ignored.
            var rgb = sender as HRadioGroupButton;
            if (rgb != null)
            {
                // Goes through the property, so the toggle or exclusive rule, the event and the
                // repaint all run.
                this.SelectedIndex = rgb.Index;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// hRadioButton2 is added before hRadioButton1, and docking works from the back of the
        /// z-order, so hRadioButton1 ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.hRadioButton2 = new HRadioGroupButton();
            this.hRadioButton1 = new HRadioGroupButton();
            this.SuspendLayout();
            // 
            // hRadioButton2
            // 
            this.hRadioButton2.BackColor = Color.Transparent;
            this.hRadioButton2.Dock = DockStyle.Top;
            this.hRadioButton2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.hRadioButton2.IsActive = false;
            this.hRadioButton2.Location = new Point(0, 27);
            this.hRadioButton2.Margin = new Padding(0);
            this.hRadioButton2.Name = "hRadioButton2";
            this.hRadioButton2.Padding = new Padding(0, 2, 0, 2);
            this.hRadioButton2.Size = new Size(105, 27);
            this.hRadioButton2.TabIndex = 1;
            this.hRadioButton2.TextColor = Color.Empty;
            // 
            // hRadioButton1
            // 
            this.hRadioButton1.BackColor = Color.Transparent;
            this.hRadioButton1.Dock = DockStyle.Top;
            this.hRadioButton1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.hRadioButton1.IsActive = true;
            this.hRadioButton1.Location = new Point(0, 0);
            this.hRadioButton1.Margin = new Padding(0);
            this.hRadioButton1.Name = "hRadioButton1";
            this.hRadioButton1.Padding = new Padding(0, 2, 0, 2);
            this.hRadioButton1.Size = new Size(105, 27);
            this.hRadioButton1.TabIndex = 0;
            this.hRadioButton1.TextColor = Color.Empty;
            // 
            // HRadioGroup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.hRadioButton2);
            this.Controls.Add(this.hRadioButton1);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "HRadioGroup";
            this.Size = new Size(105, 79);
            this.ResumeLayout(false);
        }
    }
}
