/*
 * Draws a combo-box-like control from separate left-border, center, right-border and button
 * images, and opens a popup of checkbox items when the button area at the right edge is clicked.
 * The popup is hosted in an AnimatedPopup. Its OK event only closes it, and its Cancel event sets
 * a flag and then closes it. The popup's Closed event decides the outcome: after Cancel, the check
 * states saved in a backup dictionary are restored; otherwise the current states become the new
 * backup, the summary text is rebuilt and ValuesAccepted is raised. Mouse and Enabled events swap
 * images taken from a caller-supplied dictionary keyed by HControlImageName and repaint, keeping
 * the current image for any key it lacks.
 */
using DorneMex.LayoutControls.AnimatedPopup;
using DorneMex.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.QuatenoCheckedCombo
{
    public partial class QuatenoCheckedCombo : UserControl
    {
        //Fields
        private AnimatedPopup.AnimatedPopup _animatedPopup;
        /// <summary>
        /// Checkbox list hosted inside _animatedPopup; the OK and Cancel buttons, the item font and
        /// the item colours are all forwarded to it.
        /// </summary>
        private QuatenoCheckedComboPopup _popup;
        /// <summary>
        /// _cboButtonClicked is true from the moment OpenCloseComboPopup shows the popup until it
        /// is closed; the Closed handler resets it. _cancelClicked is set by the Cancel handler and
        /// consumed by the Closed handler to choose restore over accept.
        /// </summary>
        private bool _cboButtonClicked, _cancelClicked;
        /// <summary>
        /// Time of the last popup close; MouseDown ignores button clicks for 200 ms after it, so a
        /// click that arrives right after the close does not open the popup again at once.
        /// </summary>
        private DateTime _popupClosedTimeStamp;
        /// <summary>
        /// Starts empty, so until SetBackGroundImages runs every lookup misses and the resource
        /// images set in the constructor stay in use.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        /// <summary>
        /// Images currently drawn by OnPaint; a null image is skipped and its width counts as 0.
        /// </summary>
        private Image _buttonImage, _leftBorderImage, _centerImage, _rightBorderImage;
        private List<ComboCheckboxItem> _items;
        /// <summary>
        /// Check state of each item as of the last SetItems or accepted close; Cancel restores from
        /// it.
        /// </summary>
        private Dictionary<ComboCheckboxItem, CheckState> _backupCheckBoxes;

        //Eventhandler
        public event EventHandler<EventArgs> ValuesAccepted;

        //Properties
        public List<ComboCheckboxItem> AllItems => _items;
        /// <summary>
        /// Builds a new filtered list on each access; only fully Checked items count, so
        /// Indeterminate items are left out.
        /// </summary>
        public List<ComboCheckboxItem> SelectedItems =>
            _items == null
                ? new List<ComboCheckboxItem>()
                : _items.Where(item => item.CheckState == CheckState.Checked).ToList();
        public ContentAlignment TextAlign { get; set; }

        [Browsable(true), Category("Appearance"), DefaultValue(false), Description("Schriftfarbe vom Text."),
        EditorBrowsable(EditorBrowsableState.Always)]
        public Color TextColor { get; set; }
        public QuatenoButton OkButton => _popup.OkButton;
        public QuatenoButton CancelButton => _popup.CancelButton;

        /// <summary>
        /// Write-only; the value is forwarded to the popup, then the summary is rebuilt and
        /// repainted.
        /// </summary>
        public string AllSelectedText
        {
            set
            {
                _popup.AllSelectedText = value;
                RefreshText();
            }
        }
        /// <summary>
        /// Write-only; the value is shown as the summary when no item is checked, and its measured
        /// width is one input to PreferredValueTextWidth.
        /// </summary>
        public string NoPortSelectedText
        {
            set
            {
                _noPortSelectedText = value;
                RefreshText();
            }
        }

        /// <summary>
        /// Sum of the non-null frame images plus the text area. Example: a left border of 5, a
        /// button of 20, a right border of 5 and a text area of 155 give 185.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                var imagesWidth = 0;
                if (_leftBorderImage != null) imagesWidth += _leftBorderImage.Width;
                if (_buttonImage != null) imagesWidth += _buttonImage.Width;
                if (_rightBorderImage != null) imagesWidth += _rightBorderImage.Width;
                return PreferredValueTextWidth + imagesWidth;
            }
        }

        /// <summary>
        /// Takes the wider of the measured no-selection text and the popup's preferred width, never
        /// less than 155. Example: text 120 and popup 140 give 155; a popup of 200 gives 200.
        /// RefreshText also uses this as the limit for the summary text.
        /// </summary>
        private int PreferredValueTextWidth
        {
            get
            {
                var maxTextWidth = 0;
                var maxPopupWidth = _popup.PreferredSize.Width;
                using (var g = CreateGraphics())
                {
                    maxTextWidth = (int)Math.Ceiling(g.MeasureString(_noPortSelectedText, Font).Width);
                }
                var maxComboWidth = maxTextWidth > maxPopupWidth ? maxTextWidth : maxPopupWidth;

                return maxComboWidth > 155
                    ? maxComboWidth
                    : 155;
            }
        }

        /// <summary>
        /// Written between checked item texts in the summary, followed by a space.
        /// </summary>
        public char SeparatorChar { private get; set; }

        [DefaultValue(false),
            Category("Appearance"),
            EditorBrowsable(EditorBrowsableState.Always),
            Browsable(true),
            Description("Schriftart von den Items.")]
        public Font ItemsFont
        {
            get { return _popup.ItemsFont; }
            set { _popup.ItemsFont = value; }
        }

        [Browsable(true),
            Category("Appearance"),
            DefaultValue(false),
            Description("Schriftfarbe von den Items."),
            EditorBrowsable(EditorBrowsableState.Always)]
        public Color ItemsForeColor
        {
            get { return _popup.ItemsForeColor; }
            set { _popup.ItemsForeColor = value; }
        }

        [Browsable(true),
            Category("Appearance"),
            DefaultValue(false),
            Description("Hintergrundfarbe von den Items."),
            EditorBrowsable(EditorBrowsableState.Always)]
        public Color ItemsBackColor
        {
            get { return _popup.ItemsBackColor; }
            set { _popup.ItemsBackColor = value; }
        }

        private string _valueText = string.Empty;
        private string _noPortSelectedText = string.Empty;

        public QuatenoCheckedCombo()
        {
            InitializeComponent();
            // Runs after the designer code, so the font and text colour set here replace the
            // designer's font.
            InitializeDesign();
            _items = new List<ComboCheckboxItem>();
            _backupCheckBoxes = new Dictionary<ComboCheckboxItem, CheckState>();
            _images = new Dictionary<HControlImageName, Image>();
            // Built-in images used until SetBackGroundImages supplies replacements.
            _buttonImage = Resources.comboRounded_normal;
            _leftBorderImage = Resources.Combo_leer_LeftBorder;
            _centerImage = Resources.Combo_leer_Center;
            _rightBorderImage = Resources.Combo_leer_RightBorder;
            TextAlign = ContentAlignment.MiddleRight;
            // _popup is assigned inside the constructor argument, so it exists before its
            // preferred height is read; SetItems recomputes the height when the content changes.
            _animatedPopup = new AnimatedPopup.AnimatedPopup(_popup = new QuatenoCheckedComboPopup())
            {
                // ListBox (Popup) zuweisen
                Height = _popup.PreferredSize.Height
            };
            // Follows the system's combo box animation setting; with it off, the popup appears and
            // disappears without animation.
            if (SystemInformation.IsComboBoxAnimationEnabled)
            {
                _animatedPopup.ShowingAnimation = PopupAnimations.TopToBottom | PopupAnimations.Slide;
                _animatedPopup.HidingAnimation = PopupAnimations.BottomToTop | PopupAnimations.Slide;
            }
            else
            {
                _animatedPopup.HidingAnimation = _animatedPopup.ShowingAnimation = PopupAnimations.None;
            }

            // OK and Cancel only close the popup; the Closed handler does the accept or restore
            // work.
            _popup.OkClicked += On_Popup_OkClicked;
            _popup.CancelClicked += On_Popup_CancelClicked;

            _animatedPopup.Closed += On_AnimatedPopup_Closed;
        }

        private void InitializeDesign()
        {
            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            TextColor = Color.DarkGray;
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy. The backup is taken first, then the popup
        /// is filled and resized to its new preferred height, and then the summary is rebuilt.
        /// </summary>
        public void SetItems(List<ComboCheckboxItem> comboBoxItems)
        {
            _items = comboBoxItems;
            UpdateBackupData(_items);
            _popup.SetPopupContent(_items);
            _animatedPopup.Height = _popup.PreferredSize.Height;
            RefreshText();
        }

        /// <summary>
        /// Returns the first item whose EqualsValue accepts the value, or null when none matches or
        /// there is no list.
        /// </summary>
        public ComboCheckboxItem CheckedComboBoxItemOf(object value)
        {
            if (_items == null) return null;
            foreach (var item in _items)
            {
                if (item.EqualsValue(value)) return item;
            }
            return null;
        }

        /// <summary>
        /// Stores the dictionary and picks the Normal or the Inactive set by the current Enabled
        /// state; any key missing from the dictionary keeps the image already in use. A null
        /// argument changes nothing.
        /// </summary>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> comboBackGrounds)
        {
            if (comboBackGrounds == null) return;

            _images = comboBackGrounds;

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
            // The height becomes that of the tallest image in the whole dictionary, not only in
            // the set just chosen.
            ResizeToPictures();
        }

        public void SetCheckboxImages(Dictionary<HControlImageName, Image> checkBoxImages)
        {
            if (_popup == null) return;
            _popup.SetCheckboxImages(checkBoxImages);
        }

        /// <summary>
        /// While enabled, swaps the borders and center between the Active and Normal sets and
        /// leaves the button image as it is. When disabled, the flag is ignored and the Inactive
        /// set is used.
        /// </summary>
        public void AlignBackgroundMarker(bool shallBeAligned)
        {
            if (Enabled)
            {
                if (shallBeAligned)
                {
                    if (_images.ContainsKey(HControlImageName.ActiveLeft)) _leftBorderImage = _images[HControlImageName.ActiveLeft];
                    if (_images.ContainsKey(HControlImageName.ActiveCenter)) _centerImage = _images[HControlImageName.ActiveCenter];
                    if (_images.ContainsKey(HControlImageName.ActiveRight)) _rightBorderImage = _images[HControlImageName.ActiveRight];
                }
                else
                {
                    if (_images.ContainsKey(HControlImageName.NormalLeft)) _leftBorderImage = _images[HControlImageName.NormalLeft];
                    if (_images.ContainsKey(HControlImageName.NormalCenter)) _centerImage = _images[HControlImageName.NormalCenter];
                    if (_images.ContainsKey(HControlImageName.NormalRight)) _rightBorderImage = _images[HControlImageName.NormalRight];
                }
            }
            else
            {
                if (_images.ContainsKey(HControlImageName.InactiveLeft)) _leftBorderImage = _images[HControlImageName.InactiveLeft];
                if (_images.ContainsKey(HControlImageName.InactiveCenter)) _centerImage = _images[HControlImageName.InactiveCenter];
                if (_images.ContainsKey(HControlImageName.InactiveRight)) _rightBorderImage = _images[HControlImageName.InactiveRight];
            }
            Refresh();
        }

        /// <summary>
        /// An empty dictionary leaves maxImageHeight at 0 and so sets Height to 0.
        /// </summary>
        public void ResizeToPictures()
        {
            var maxImageHeight = 0;
            foreach (var image in _images.Values)
            {
                if (maxImageHeight < image.Height) maxImageHeight = image.Height;
            }
            Height = maxImageHeight;
        }

        #region AnimatedPopup
        /// <summary>
        /// Runs however the popup was closed. Example: A is checked and B unchecked; the user
        /// checks B and presses Cancel, so B goes back to unchecked and the popup is refilled. Any
        /// close without Cancel, OK included, counts as acceptance: the current states become the
        /// backup, the summary is rebuilt and ValuesAccepted fires.
        /// </summary>
        private void On_AnimatedPopup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ShowButtonImageNormal();
            _cboButtonClicked = false;
            // Recorded so that MouseDown can ignore a button click arriving within 200 ms of this
            // close.
            _popupClosedTimeStamp = DateTime.Now;
            if (_cancelClicked)
            {
                foreach (var backupData in _backupCheckBoxes)
                {
                    backupData.Key.CheckState = backupData.Value;
                }
                // Refills the popup so its checkboxes show the restored states.
                _popup.SetPopupContent(_items);
                // Cleared so that the next close counts as acceptance unless Cancel is pressed
                // again.
                _cancelClicked = false;
            }
            else
            {
                UpdateBackupData(_items);
                RefreshText();
                ValuesAccepted?.Invoke(this, new EventArgs());
            }
        }
        #endregion

        #region CheckComboPopup
        private void On_Popup_OkClicked(object sender, EventArgs e)
        {
            _animatedPopup.Close();
        }

        private void On_Popup_CancelClicked(object sender, EventArgs e)
        {
            _cancelClicked = true;
            _animatedPopup.Close();
        }
        #endregion

        #region ComboEvents
        /// <summary>
        /// Acts only when the pointer is inside the button rectangle, which spans the button
        /// image's width at the right edge from the top. Within 200 ms of a close, the click only
        /// shows the rollover image and does not toggle the popup.
        /// </summary>
        private void On_QuatenoCheckedCombo_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Enabled) return;

            // Converts the screen cursor position to client coordinates so it can be tested
            // against the button rectangle.
            var globalMClickPos = PointToClient(Cursor.Position);
            if (_buttonImage != null)
            {
                // Example: a Width of 153 and a button 20 wide give a rectangle starting at x 133.
                var cboButtonRegion = new Rectangle(
                    new Point(Width - _buttonImage.Width, 0),
                    _buttonImage.Size);
                if (cboButtonRegion.Contains(globalMClickPos))
                {
                    if ((DateTime.Now - _popupClosedTimeStamp).TotalMilliseconds > 200)
                        OpenCloseComboPopup();
                    else
                        ShowButtonImageRollOver();
                }
            }
        }
        
        /// <summary>
        /// While the popup is open, the button keeps its rollover look after the pointer leaves.
        /// </summary>
        private void On_QuatenoCheckedCombo_MouseLeave(object sender, EventArgs e)
        {
            if (!Enabled) return;

            if (_cboButtonClicked)
                ShowButtonImageRollOver();
            else
                ShowButtonImageNormal();
        }

        /// <summary>
        /// Shows rollover while the pointer is over the button or the popup is open, and the normal
        /// image otherwise.
        /// </summary>
        private void On_QuatenoCheckedCombo_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Enabled) return;

            var globalMClickPos = PointToClient(Cursor.Position);
            if (_buttonImage != null)
            {
                var cboButtonRegion = new Rectangle(
                    new Point(Width - _buttonImage.Width, 0),
                    _buttonImage.Size);
                if (cboButtonRegion.Contains(globalMClickPos))
                    ShowButtonImageRollOver();
                else if (_cboButtonClicked)
                    ShowButtonImageRollOver();
                else
                    ShowButtonImageNormal();
            }
        }

        /// <summary>
        /// Makes the same image choice as SetBackGroundImages, but does not resize.
        /// </summary>
        private void On_QuatenoCheckedCombo_EnabledChanged(object sender, EventArgs e)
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
            Refresh();
        }
        #endregion

        /// <summary>
        /// Draws the left border at x 0, the button flush right and the right border just left of
        /// the button, then stretches the center image over the gap and finally draws the summary
        /// text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var leftBorderWidth = 0;
            if (_leftBorderImage != null)
            {
                g.DrawImage(_leftBorderImage, 0, 0, _leftBorderImage.Width, _leftBorderImage.Height);
                leftBorderWidth = _leftBorderImage.Width;
            }
            var buttonWidth = 0;
            if (_buttonImage != null)
            {
                g.DrawImage(_buttonImage, Width - _buttonImage.Width, 0, _buttonImage.Width, _buttonImage.Height);
                buttonWidth = _buttonImage.Width;
            }
            var rightBorderWidth = 0;
            if (_rightBorderImage != null)
            {
                g.DrawImage(_rightBorderImage, Width - buttonWidth - _rightBorderImage.Width, 0, _rightBorderImage.Width, _rightBorderImage.Height);
                rightBorderWidth = _rightBorderImage.Width;
            }

            #region words and content
            if (_centerImage != null)
            {
                using (var noRepeat = new ImageAttributes())
                {
                    // A tiling wrap mode keeps GDI+ from fading the edges of the stretched center
                    // image.
                    noRepeat.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipX);
                    // Example: a Width of 200 with a left border of 5, a button of 20 and a right
                    // border of 5 gives a center starting at x 5 that is 170 wide.
                    var middleWith = Width - buttonWidth - rightBorderWidth - leftBorderWidth;
                    var rect = new Rectangle(leftBorderWidth, 0, middleWith, _centerImage.Height);
                    g.DrawImage(_centerImage, rect, 0, 0, _centerImage.Width, _centerImage.Height,
                        GraphicsUnit.Pixel, noRepeat);
                }
            }
            #endregion

            #region TextSetting
            var valueTextSize = g.MeasureString(_valueText, Font).ToSize();
            // The text ends where the right border starts; only MiddleLeft moves it to the left
            // border, and every other TextAlign value stays right-aligned. Example: a Width of
            // 200, a button of 20, a right border of 5 and text 60 wide give x 115.
            var textX = Width - buttonWidth - rightBorderWidth - valueTextSize.Width;
            if (TextAlign == ContentAlignment.MiddleLeft)
                textX = leftBorderWidth;
            // Centered vertically in the control's height.
            g.DrawString(_valueText, Font, new SolidBrush(TextColor), textX, (Height - valueTextSize.Height) / 2F);
            #endregion
        }

        /// <summary>
        /// A null list leaves the old backup untouched. Items are dictionary keys, so an item that
        /// appears twice in the list makes Add throw.
        /// </summary>
        private void UpdateBackupData(IEnumerable<ComboCheckboxItem> comboBoxItems)
        {
            if (comboBoxItems == null) return;
            _backupCheckBoxes.Clear();
            foreach (var comboCheckboxItem in comboBoxItems)
            {
                _backupCheckBoxes.Add(comboCheckboxItem, comboCheckboxItem.CheckState);
            }
        }

        /// <summary>
        /// Joins the checked item texts with SeparatorChar and a space; for example, A and B with
        /// ',' give "A, B". The measured widths of the pieces are summed, and once the sum exceeds
        /// PreferredValueTextWidth, "..." is appended in place of that piece and the loop stops.
        /// With nothing checked, the no-selection text is shown.
        /// </summary>
        private void RefreshText()
        {
            _valueText = string.Empty;
            if (SelectedItems.Count != 0)
            {
                var checkedText = string.Empty;
                var currentWidth = 0f;
                for (var i = 0; i < SelectedItems.Count; i++)
                {
                    var item = SelectedItems[i];
                    if (i > 0)
                        checkedText = SeparatorChar + " ";
                    checkedText += item.Text;
                    using (var g = CreateGraphics())
                    {
                        currentWidth += g.MeasureString(checkedText, Font).Width;
                    }
                    if (currentWidth > PreferredValueTextWidth)
                    {
                        _valueText += "...";
                        break;
                    }
                    _valueText += checkedText;
                }
            }
            else
            {
                _valueText = _noPortSelectedText;
            }
            Refresh();
        }

        /// <summary>
        /// Keeps the current button image when the dictionary lacks the key, and repaints either
        /// way.
        /// </summary>
        private void ShowButtonImageNormal()
        {
            if (_images.ContainsKey(HControlImageName.ButtonNormal)) _buttonImage = _images[HControlImageName.ButtonNormal];
            Refresh();
        }

        private void ShowButtonImageRollOver()
        {
            if (_images.ContainsKey(HControlImageName.ButtonRollOver)) _buttonImage = _images[HControlImageName.ButtonRollOver];
            Refresh();
        }

        /// <summary>
        /// Closes the popup if this method opened it and shows it otherwise, sizing it to the
        /// control's width before each show.
        /// </summary>
        private void OpenCloseComboPopup()
        {
            if (_animatedPopup == null) return;

            if (_cboButtonClicked)
            {
                _animatedPopup.Close();
                _cboButtonClicked = false;
            }
            else
            {
                _animatedPopup.Width = Width;
                _animatedPopup.Show(this);
                _cboButtonClicked = true;
            }
        }
    }
}
