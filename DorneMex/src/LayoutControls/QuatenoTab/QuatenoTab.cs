#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace DorneMex.LayoutControls.QuatenoTab
{
    /// <summary>
    /// Tab control: the QuatenoTabPage buttons side by side on top, below them the TabContent of
    /// the selected page. A click on a tab button selects its page.
    /// </summary>
    public class QuatenoTab : UserControl
    {
        /// <summary>
        /// Normal: the content draws its right and bottom line; RightAndLeftLines: a line down each
        /// side of the content area; NoBorder: no lines.
        /// </summary>
        public enum BorderAppearance
        {
            Normal,
            RightAndLeftLines,
            NoBorder
        }

        #region Fields

        private const int TabButtonHeight = 40;
        private readonly List<QuatenoTabPage> _tabPages = new List<QuatenoTabPage>();
        private readonly List<Control> _tabControls = new List<Control>();
        private BorderAppearance _borderDesign = BorderAppearance.Normal;
        private int _leftSpace;

        #endregion Fields

        #region Properties

        public BorderAppearance BorderDesign
        {
            get { return _borderDesign; }
            set
            {
                _borderDesign = value;
                foreach (var tabPage in _tabPages)
                    tabPage.TabContent.BorderDesign = value;
                _pnlContent.Padding = value == BorderAppearance.RightAndLeftLines ? new Padding(1, 0, 1, 0) : Padding.Empty;
                _pnlContent.Invalidate();
            }
        }

        /// <summary>
        /// Width of the strap left of the content; the contents' bottom line starts after it.
        /// </summary>
        public int LeftSpace
        {
            set
            {
                _leftSpace = value;
                // The tab buttons start after the strap.
                _pnlTabButtons.Padding = new Padding(value, 0, 0, 0);
                foreach (var tabPage in _tabPages)
                    tabPage.TabContent.Left3DSpace = value;
            }
        }

        /// <summary>
        /// The content controls in the order their pages were added.
        /// </summary>
        public List<Control> TabControls => _tabControls;

        /// <summary>
        /// Sum of the preferred widths of the visible tab buttons.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                var width = _leftSpace;
                foreach (var tabPage in _tabPages)
                    if (tabPage.Visible)
                        width += tabPage.PreferredTabButtonWidth;
                return width;
            }
        }

        #endregion Properties

        #region Constructor

        public QuatenoTab()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Functions

        /// <summary>
        /// Adds a tab button with the key and text; the content fills the page's TabContent, which
        /// is shown while the page is selected.
        /// </summary>
        public QuatenoTabPage AddTabPage(string pageKey, string text, Control content)
        {
            var tabPage = new QuatenoTabPage(pageKey, text);
            tabPage.TabContent.BorderDesign = _borderDesign;
            tabPage.TabContent.Left3DSpace = _leftSpace;
            tabPage.TabContent.Dock = DockStyle.Fill;
            tabPage.TabContent.Visible = false;
            content.Dock = DockStyle.Fill;
            tabPage.TabContent.Controls.Add(content);
            _pnlContent.Controls.Add(tabPage.TabContent);

            tabPage.Height = TabButtonHeight;
            tabPage.TabSelected += On_TabPage_TabSelected;
            _tabPages.Add(tabPage);
            _tabControls.Add(content);
            _pnlTabButtons.Controls.Add(tabPage);
            ResizeTabs();
            return tabPage;
        }

        /// <summary>
        /// Selects the page with the key and shows its content; the other pages are deselected.
        /// </summary>
        public void SelectTab(string pageKey)
        {
            foreach (var tabPage in _tabPages)
            {
                tabPage.IsSelected = tabPage.Key == pageKey;
                tabPage.TabContent.Visible = tabPage.IsSelected;
            }
        }

        /// <summary>
        /// Marks the page with the key as the device's active one (status icon, selected font).
        /// </summary>
        public void ActivateTab(string pageKey)
        {
            foreach (var tabPage in _tabPages)
                tabPage.IsActive = tabPage.Key == pageKey;
            ResizeTabs();
        }

        /// <summary>
        /// Gives every tab button its preferred width, e.g. after a counter or a text changed.
        /// </summary>
        public void ResizeTabs()
        {
            _pnlTabButtons.SuspendLayout();
            foreach (var tabPage in _tabPages)
            {
                tabPage.Width = tabPage.PreferredTabButtonWidth;
                tabPage.Invalidate(true);
            }
            _pnlTabButtons.ResumeLayout();
        }

        #endregion Public Functions

        #region Events

        private void On_TabPage_TabSelected(object sender, TabSelectedEventArgs e)
        {
            SelectTab(e.SelectedTab);
        }

        private void On_pnlContent_Paint(object sender, PaintEventArgs e)
        {
            if (_borderDesign != BorderAppearance.RightAndLeftLines)
                return;
            using (var borderPen = new Pen(Color.FromArgb(181, 181, 181)))
            {
                e.Graphics.DrawLine(borderPen, 0, 0, 0, _pnlContent.Height);
                e.Graphics.DrawLine(borderPen, _pnlContent.Width - 1, 0, _pnlContent.Width - 1, _pnlContent.Height);
            }
        }

        #endregion Events

        #region Component Designer generated code

        private IContainer components;
        private FlowLayoutPanel _pnlTabButtons;
        private Panel _pnlContent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _pnlTabButtons = new FlowLayoutPanel();
            _pnlContent = new Panel();
            SuspendLayout();
            // 
            // _pnlTabButtons
            // 
            _pnlTabButtons.BackColor = Color.Transparent;
            _pnlTabButtons.Dock = DockStyle.Top;
            _pnlTabButtons.Margin = new Padding(0);
            _pnlTabButtons.Name = "_pnlTabButtons";
            _pnlTabButtons.Size = new Size(300, TabButtonHeight);
            _pnlTabButtons.WrapContents = false;
            // 
            // _pnlContent
            // 
            _pnlContent.Dock = DockStyle.Fill;
            _pnlContent.Margin = new Padding(0);
            _pnlContent.Name = "_pnlContent";
            _pnlContent.Paint += On_pnlContent_Paint;
            // 
            // QuatenoTab
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(_pnlContent);
            Controls.Add(_pnlTabButtons);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "QuatenoTab";
            Size = new Size(300, 200);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
