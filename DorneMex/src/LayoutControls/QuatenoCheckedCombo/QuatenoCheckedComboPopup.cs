/*
 * Builds a drop-down panel of checkable items headed by a select-all box, with OK and Cancel
 * buttons below it. SetPopupContent rebuilds the checkbox panel from ComboCheckboxItem entries,
 * hands it to the scroll panel and syncs the select-all state. Clicking an item re-derives that
 * state, while clicking select-all pushes its own state down to every item. _checkBoxes is shared
 * by sizing, scrolling and validation and keeps the select-all box at index 0, so item loops start
 * at 1. The popup reports OK and Cancel only through events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DorneMex.LayoutControls.QuatenoScrollBar;

namespace DorneMex.LayoutControls.QuatenoCheckedCombo
{
    public partial class QuatenoCheckedComboPopup : UserControl
    {
        #region constants

        /// <summary>
        /// Height in pixels of the strip painted across the top of the button panel.
        /// </summary>
        private const Int32 OrangeLineHeight = 3;
        /// <summary>
        /// Gap in pixels: added once between the two buttons in PreferredSize and subtracted from
        /// each button's width on resize.
        /// </summary>
        private const Int32 ColumnWidth = 2;

        #endregion

        #region design

        #region fields
        private String _allSelectedText = "select all";

        private QuatenoComboCheckbox _selectAllCheckBox;
        /// <summary>
        /// Index 0 is always the select-all box, followed by one entry per item in insertion order.
        /// </summary>
        private List<QuatenoComboCheckbox> _checkBoxes;
        private Panel _pnlPopupCheckBoxes;


        /// <summary>
        /// Passed to each checkbox at creation, so only boxes built after SetCheckboxImages receive
        /// these images.
        /// </summary>
        Dictionary<HControlImageName, Image> _checkBoxImages;
        #endregion

        #region properities

        public String AllSelectedText
        {
            get
            {
                return _allSelectedText;
            }
            set
            {
                // Keeps the live select-all box in step once it exists; before that, the stored
                // text is used when it is created.
                _allSelectedText = value;
                if (_selectAllCheckBox != null)
                    _selectAllCheckBox.Text = _allSelectedText;
            }
        }

        public Boolean IsAllSelected
        {
            get
            {
                // Indeterminate (some items checked) counts as not all selected.
                return _selectAllCheckBox.CheckState == CheckState.Checked;
            }
        }

        public Size PreferredSize
        {
            get
            {
                // Both buttons are given the width of the wider one, plus the gap. For example,
                // preferred widths 80 and 70 give 2 * 80 + 2 = 162.
                var buttonWidth = (_hButtonOk.PreferredWidth > _hButtonCancel.PreferredWidth ? _hButtonOk.PreferredWidth : _hButtonCancel.PreferredWidth);
                buttonWidth *= 2;
                buttonWidth += ColumnWidth;

                var checkBoxWidth = 0;
                if(_checkBoxes != null)
                    foreach(var c in _checkBoxes)
                        if(checkBoxWidth < c.PreferredWidth)
                            checkBoxWidth = c.PreferredWidth;

                // The final width is the largest of the button row and the widest checkbox.
                var totalWidth = buttonWidth;
                if(totalWidth < checkBoxWidth)
                    totalWidth = checkBoxWidth;

                if (_selectAllCheckBox != null && totalWidth < _selectAllCheckBox.PreferredWidth)
                    totalWidth = _selectAllCheckBox.PreferredWidth;


                var height = 0;
                // The height covers only the visible rows (at most six), not every row, plus the
                // button panel.
                height += PopupScrollContentHeight;
                height += _pnlButtons.Height;

                return new Size(totalWidth, height); 
            }
        }

        public Int32 PopupScrollContentHeight
        {
            get
            {
                var addHeight = 0;
                if(_checkBoxes != null)
                {
                    // The count includes the select-all box, and row height is taken from the
                    // first box. For example, 3 boxes of 24 px give 72, and 10 boxes are capped at
                    // 6 * 24 = 144; an empty list gives 0.
                    if (_checkBoxes.Count > 0 && _checkBoxes.Count < 6)
                        addHeight = _checkBoxes.Count * _checkBoxes[0].Height;
                    else if (_checkBoxes.Count >= 6)
                        addHeight = 6 * _checkBoxes[0].Height;
                }
                return addHeight;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftart von den Items.")]
        public Font ItemsFont
        {
            get
            {
                return _itemsFont;
            }
            set
            {
                _itemsFont = value;
                // The null check matters because InitializeDesign sets this property from the
                // constructor before _checkBoxes is created.
                if(_checkBoxes != null && _checkBoxes.Count > 0)
                {
                    foreach (var c in _checkBoxes)
                        c.Font = _itemsFont;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe von den Items.")]
        public Color ItemsForeColor
        {
            get
            {
                return _itemsForeColor;
            }
            set
            {
                _itemsForeColor = value;
                if (_checkBoxes != null && _checkBoxes.Count > 0)
                {
                    foreach (var c in _checkBoxes)
                        c.ForeColor = _itemsForeColor;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Hintergrundfarbe von den Items.")]
        public Color ItemsBackColor
        {
            get
            {
                return _itemsBackColor;
            }
            set
            {
                _itemsBackColor = value;
                if (_checkBoxes != null && _checkBoxes.Count > 0)
                {
                    foreach (var c in _checkBoxes)
                        c.BackColor = _itemsBackColor;
                }
            }
        }

        private System.Drawing.Font _itemsFont;
        private System.Drawing.Color _itemsForeColor;
        private System.Drawing.Color _itemsBackColor;

        #endregion

        #endregion

        #region .ctor
        public QuatenoCheckedComboPopup()
        {
            InitializeComponent();

            // Must run before AddSelectAllCheckBox so the select-all box copies these font and
            // colour fields.
            InitializeDesign();

            MouseWheel += On_MouseWheel;

            // The list and panel must exist before AddSelectAllCheckBox, which adds to both.
            _checkBoxes  = new List<QuatenoComboCheckbox>();

            _pnlPopupCheckBoxes = new Panel();

            AddSelectAllCheckBox();

            UpdateScrollPanel();
        }

        private void InitializeDesign()
        {
            ItemsFont = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ItemsForeColor = Color.White;
            ItemsBackColor = Color.FromArgb(46, 46, 46);
        }

        public void ScrollToIndex(Int32 index)
        {
            if (_checkBoxes.Count > 0)
                _hvScrollPanel1.ScrollVPosition = (_checkBoxes.Count - 1 - index) * _checkBoxes[0].Height;
        }

        #endregion

        #region public methods

        public void SetCheckboxImages(Dictionary<HControlImageName, Image> checkBoxImages)
        {
            _checkBoxImages = checkBoxImages;
        }

        public void SetPopupContent(List<ComboCheckboxItem> items)
        {
            // Each call starts from a fresh panel; the existing select-all box is reattached to it
            // rather than rebuilt.
            _checkBoxes.Clear();

            _pnlPopupCheckBoxes = new Panel();
            AddSelectAllCheckBox();

            if (items != null)
            {
                foreach (var item in items)
                {
                    var checkBox = AddNewButtonItem(item);
                    checkBox.Font = _itemsFont;
                    checkBox.ForeColor = _itemsForeColor;
                    checkBox.BackColor = _itemsBackColor;
                    checkBox.Click += On_CheckBox_Click;
                    _checkBoxes.Add(checkBox);
                }
            }

            // Repoints the scroll panel at the new panel, then derives the select-all state from
            // the items' initial states.
            UpdateScrollPanel();

            ValidateCheckBoxes();
        }

        private void AddSelectAllCheckBox()
        {
            // On the first call the box is created (and added to the panel by AddNewButtonItem);
            // on later calls the same box is moved into the new panel and its height recomputed.
            if (_selectAllCheckBox == null)
            {
                _selectAllCheckBox = AddNewButtonItem(new ComboCheckboxItem(_allSelectedText, null, CheckState.Unchecked));
                _selectAllCheckBox.Font = _itemsFont;
                _selectAllCheckBox.ForeColor = _itemsForeColor;
                _selectAllCheckBox.BackColor = _itemsBackColor;
                _selectAllCheckBox.Click += On_SelectAllCheckBox_Clicked;
            }
            else
            {
                _pnlPopupCheckBoxes.Controls.Add(_selectAllCheckBox);
                _pnlPopupCheckBoxes.Height = _pnlPopupCheckBoxes.Controls.Count * _selectAllCheckBox.Height;
            }
            // Added after Clear in SetPopupContent, so it always lands at index 0.
            _checkBoxes.Add(_selectAllCheckBox);

        }

        private QuatenoComboCheckbox AddNewButtonItem(ComboCheckboxItem comboBoxItem)
        {
            var item = new QuatenoComboCheckbox(comboBoxItem, _checkBoxImages);
            
            item.Font = _itemsFont;
            item.ForeColor = _itemsForeColor;
            item.BackColor = _itemsBackColor;

            _pnlPopupCheckBoxes.Controls.Add(item);
            item.BringToFront();

            // Panel height assumes equal row heights. For example, adding the third 24 px box
            // makes it 72.
            _pnlPopupCheckBoxes.Height = _pnlPopupCheckBoxes.Controls.Count * item.Height;

            return item;

        }
        private void UpdateScrollPanel()
        {
            _hvScrollPanel1.ScrollContent = _pnlPopupCheckBoxes;

            if(_checkBoxes.Count > 0)
            {
                // One scroll step equals one row height.
                _hvScrollPanel1.SmallVChange = _checkBoxes[0].Height;
            }
        }

        private void ValidateCheckBoxes()
        {
            Int32 checkedCount = 0, NotCheckedCount = 0;
            // Starts at 1 to skip the select-all box.
            for (var i = 1; i < _checkBoxes.Count; i++)
            {
                if (_checkBoxes[i].CheckState == CheckState.Checked)
                    checkedCount++;
                else
                    NotCheckedCount++;
            }

            // No items counts as none checked and gives Unchecked. For example, 3 of 5 checked
            // gives Indeterminate.
            if (checkedCount == 0)
                _selectAllCheckBox.CheckState = CheckState.Unchecked;
            else if (NotCheckedCount == 0)
                _selectAllCheckBox.CheckState = CheckState.Checked;
            else
                _selectAllCheckBox.CheckState = CheckState.Indeterminate;
        }

        #endregion

        #region eventHandler

        private void On_CheckBox_Click(object sender, EventArgs e)
        {
            if (!(sender is QuatenoComboCheckbox))
                return;

            ValidateCheckBoxes();
        }

        private void On_SelectAllCheckBox_Clicked(object sender, EventArgs e)
        {
            // Only a definite Checked or Unchecked state is copied to every item; Indeterminate
            // leaves the items as they are.
            if (_selectAllCheckBox.CheckState == CheckState.Checked ||
                _selectAllCheckBox.CheckState == CheckState.Unchecked)
            {
                for (var i = 1; i < _checkBoxes.Count; i++)
                    _checkBoxes[i].CheckState = _selectAllCheckBox.CheckState;
                return;
            }
        }

        private void On_pnlButtons_Paint(object sender, PaintEventArgs e)
        {
            using (var b = new SolidBrush(Color.FromArgb(235,93,19)))
            {
                // Spans the popup's full width, not only the panel's.
                e.Graphics.FillRectangle(b, new Rectangle(0, 0, Width, OrangeLineHeight));
            }
        }

        private void On_pnlButtons_Resize(object sender, EventArgs e)
        {
            // Uses the popup's width. For example, 200 gives each button 98.
            var buttonWidth = (Width / 2) - ColumnWidth;
            _hButtonOk.Width = buttonWidth;
            _hButtonCancel.Width = buttonWidth;
        }

        private void _hButtonOk_Click(object sender, EventArgs e)
        {
            if(OkClicked != null)
                OkClicked(this, new EventArgs());
        }

        private void _hButtonCancel_Click(object sender, EventArgs e)
        {
            if(CancelClicked != null)
                CancelClicked(this, new EventArgs());
        }

        private void On_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta == 0)
                return;

            if (_checkBoxes.Count <= 0)
                return;

            // Multiplication comes before the integer division by 120. For example, Delta 120, 3
            // lines and 24 px rows give 72, while Delta 30 gives 90 / 120 = 0, so nothing scrolls.
            // Wheel-up (positive Delta) moves the position toward 0.
            var diff = (e.Delta * SystemInformation.MouseWheelScrollLines / 120) * _checkBoxes[0].Height;
            if (diff == 0)
                return;

            // Clamps to the last full page: total rows height minus the visible height. For
            // example, 11 * 24 - 144 = 120. With six or fewer rows this limit is 0.
            if(_hvScrollPanel1.ScrollVPosition - diff > _checkBoxes.Count * _checkBoxes[0].Height - PopupScrollContentHeight)
            {
                _hvScrollPanel1.ScrollVPosition = _checkBoxes.Count * _checkBoxes[0].Height - PopupScrollContentHeight;
                return;
            }
            if(_hvScrollPanel1.ScrollVPosition - diff >= 0)
            {
                _hvScrollPanel1.ScrollVPosition = _hvScrollPanel1.ScrollVPosition - diff;
                return;
            }
            // Reached only when the step would go below 0, so it clamps to the top.
            _hvScrollPanel1.ScrollVPosition = 0;

        }

        #endregion

        #region events

        public event EventHandler<EventArgs> OkClicked;
        public event EventHandler<EventArgs> CancelClicked;

        #endregion

        #region accessPoints

        /// <summary>
        /// Exposes the buttons so callers can change their appearance or text directly.
        /// </summary>
        public QuatenoButton OkButton => _hButtonOk;

        public QuatenoButton CancelButton => _hButtonCancel;

        #endregion
    }
}
