/*
 * Paints a context menu in a dark style: a DesignBarWidth-pixel bar down the left edge, a
 * background over the rest, a gray fill behind the selected item, and white item text. Each color
 * is held in a brush that painting reads.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex {
    public class HContextMenuStripRenderer : ToolStripRenderer {
        public int DesignBarWidth { get; set; }
        /// <summary>
        /// Setting a color swaps in a new brush, and the getter reads the color back from that
        /// brush.
        /// </summary>
        public Color DesignBarColor {
            get => _designBrush.Color;
            set => _designBrush = new SolidBrush(value);
        }
        public Color SelectedColor {
            get => _selectedBrush.Color;
            set => _selectedBrush = new SolidBrush(value);
        }
        public Color BackgroundColor {
            get => _backgroundBrush.Color;
            set => _backgroundBrush = new SolidBrush(value);
        }

        private SolidBrush _designBrush = new SolidBrush(Color.FromArgb(235, 93, 19));
        private SolidBrush _selectedBrush = new SolidBrush(Color.FromArgb(104, 104, 104));
        private SolidBrush _backgroundBrush = new SolidBrush(Color.FromArgb(42, 42, 42));

        public HContextMenuStripRenderer() {
            DesignBarWidth = 5;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e) {
            base.OnRenderToolStripBackground(e);
            e.Graphics.FillRectangle(_designBrush, 0, 0, DesignBarWidth, e.AffectedBounds.Height);
            // Starts at the bar's right edge, so a width of 150 with a bar of 5 gives 145 pixels
            // of background.
            e.Graphics.FillRectangle(_backgroundBrush, DesignBarWidth, 0, e.AffectedBounds.Width-DesignBarWidth, e.AffectedBounds.Height);
        }

        protected override void InitializeItem(ToolStripItem item) {
            base.InitializeItem(item);
            item.ForeColor = Color.White;
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e) {
            base.OnRenderMenuItemBackground(e);
            if (e.Item.Selected) {
                // Offset past the bar but still item-width, so a bar of 5 and an item width of 100
                // cover x 5 to 105.
                e.Graphics.FillRectangle(_selectedBrush, DesignBarWidth, 0, e.Item.Width, e.Item.Height);
            }
        }
    }
}
