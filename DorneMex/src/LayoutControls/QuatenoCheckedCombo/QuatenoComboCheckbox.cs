using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls.QuatenoCheckedCombo
{
    /// <summary>
    /// One row of the checked combo popup: the box image of the item's check state and the item
    /// text. A click switches the item between Checked and Unchecked; Indeterminate is only set
    /// from outside (the select-all row).
    /// </summary>
    public class QuatenoComboCheckbox : UserControl
    {
        private const int RowHeight = 25;
        private const int TextSpace = 5;

        private readonly ComboCheckboxItem _item;
        private readonly Dictionary<HControlImageName, Image> _images;

        public QuatenoComboCheckbox(ComboCheckboxItem item, Dictionary<HControlImageName, Image> checkBoxImages)
        {
            _item = item;
            // Without images from the caller the default check box images are used.
            _images = checkBoxImages ?? new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.ButtonNormal, Resources.Checkbox},
                {HControlImageName.ButtonSelected, Resources.Checkbox_ok},
                {HControlImageName.IconIndeterminate, Resources.Checkbox_Indeterminate}
            };

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Every click toggles; a fast second click must not become a DoubleClick.
            SetStyle(ControlStyles.StandardDoubleClick, false);

            Margin = new Padding(0);
            Padding = new Padding(5, 0, 5, 0);
            Dock = DockStyle.Top;
            Height = RowHeight;
            Text = item.Text;
        }

        public CheckState CheckState
        {
            get { return _item.CheckState; }
            set
            {
                _item.CheckState = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Padding, box image, gap and text, e.g. 5 + 16 + 5 + 60 + 5 = 91.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                var boxImage = BoxImage;
                using (var g = CreateGraphics())
                {
                    return Padding.Horizontal + (boxImage?.Width ?? 0) + TextSpace + (int)Math.Ceiling(g.MeasureString(Text, Font).Width);
                }
            }
        }

        private Image BoxImage
        {
            get
            {
                var imageName = CheckState == CheckState.Checked ? HControlImageName.ButtonSelected
                    : CheckState == CheckState.Indeterminate ? HControlImageName.IconIndeterminate
                    : HControlImageName.ButtonNormal;
                return _images.ContainsKey(imageName) ? _images[imageName] : null;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            CheckState = CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            base.OnClick(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var left = Padding.Left;
            var boxImage = BoxImage;
            if (boxImage != null)
            {
                e.Graphics.DrawImage(boxImage, left, (Height - boxImage.Height) / 2f, boxImage.Width, boxImage.Height);
                left += boxImage.Width;
            }

            if (string.IsNullOrEmpty(Text))
                return;
            var textSize = e.Graphics.MeasureString(Text, Font);
            using (var brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, brush, left + TextSpace, (Height - textSize.Height) / 2f);
            }
        }
    }
}
