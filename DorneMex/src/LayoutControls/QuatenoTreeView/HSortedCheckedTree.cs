/*
 * Shows a tree of check nodes as docked child controls of one user control, keeping each level in
 * a SortedList keyed by an integer sort value. Add creates a node, copies the current images,
 * colours and font into it, subscribes to its events and redraws the tree. Each redraw walks the
 * sorted lists depth first, docking each node at the top, indenting it by its depth and hiding
 * nodes below closed folders. Node events become the tree's three public events, and folder
 * changes trigger a redraw. Images set later are pushed down the whole tree, while colours and
 * font are copied only at Add time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.QuatenoTreeView
{
    public partial class HSortedCheckedTree : UserControl
    {
        public event EventHandler<EventArgs> NodeOrSubNodeOpenClosed;
        public event EventHandler<EventArgs> NodeOrSubNodeClicked;
        public event EventHandler<EventArgs> NodeOrSubNodeChecked;

        /// <summary>
        /// Top-level nodes in ascending sort-key order; folder nodes hold their children in the
        /// same kind of list, and every recursive walk here follows that structure.
        /// </summary>
        private SortedList<int, HSortedTreeNode> _nodes;
        private Dictionary<HControlImageName, Image> _checkImages;
        private Dictionary<HControlImageName, Image> _folderImages;
        /// <summary>
        /// Pixels added to the left padding per tree level; a change takes effect on the next
        /// redraw.
        /// </summary>
        private int _indent = 10;

        /// <summary>
        /// Computed on each read by walking the tree, not cached.
        /// </summary>
        public Size PreferredSize { get { return GetPreferredSize(_nodes); } }

        public int Indent { set { _indent = value; } }
        /// <summary>
        /// Counts every top-level node plus, recursively, the children of folders whose Checked is
        /// true; ShowNode is not consulted.
        /// </summary>
        public int VisibleNodeCount { get { return GetVisibleNodeCount(_nodes); } }

        public Color NonFolderTextColorChecked { get; set; }
        public Color NonFolderTextColorUnchecked { get; set; }
        public Color NonFolderTextColorDisabled { get; set; }
        public Color NonFolderTextColorHover { get; set; }

        public Color FolderTextColorChecked { get; set; }
        public Color FolderTextColorUnchecked { get; set; }
        public Color FolderTextColorDisabled { get; set; }
        public Color FolderTextColorHover { get; set; }
        public SortedList<int, HSortedTreeNode> Nodes { get { return _nodes; } }


        public HSortedCheckedTree()
        {
            InitializeComponent();
            Init();
        }

        #region public methods
        public HSortedTreeNode Add(string text, object value, int sort)
        {
            return this.Add(text, value, sort, true, true);
        }

        /// <summary>
        /// Colours and font are copied at this moment, so setting the colour properties afterwards
        /// affects only nodes added later. A sort value already present makes SortedList.Add throw
        /// ArgumentException, after the handlers are attached but before the node joins Controls.
        /// </summary>
        public HSortedTreeNode Add(string text, object value, int sort, bool isVisible, bool isChecked)
        {
            var node = new HSortedTreeNode(value, text)
            {
                CheckImages = _checkImages,
                FolderImages = _folderImages,
                NonFolderTextColorChecked = NonFolderTextColorChecked,
                NonFolderTextColorUnchecked = NonFolderTextColorUnchecked,
                NonFolderTextColorDisabled = NonFolderTextColorDisabled,
                NonFolderTextColorHover = NonFolderTextColorHover,
                FolderTextColorChecked = FolderTextColorChecked,
                FolderTextColorUnchecked = FolderTextColorUnchecked,
                FolderTextColorDisabled = FolderTextColorDisabled,
                FolderTextColorHover = FolderTextColorHover,
                Font = this.Font,
                ShowNode = isVisible,
                Checked = isChecked,
            };

            node.CheckedUnchecked += On_SubNodeClicked;
            node.NodeOrSubNodeOpenClosed += On_NodeInSubNodesOpenClosed;
            node.NodeOrSubNodeClicked += On_NodeInSubNodesClicked;
            node.NodeOrSubNodeChecked += On_NodeInSubNodesChecked;
            node.NodeOrSubNodeAdded += On_NodeInSubNodesAdded;

            _nodes.Add(sort, node);
            Controls.Add(node);
            // The node gets the tree's control collection; the whole tree is then redrawn so the
            // new node gets its dock, padding and visibility.
            node.CheckedTreeControls = Controls;
            DrawTree();
            return node;
        }


        public void SetCheckImages(Dictionary<HControlImageName, Image> images)
        {
            // A null dictionary is ignored and the current images stay.
            if (images == null) return;

            _checkImages = images;
            UpdateImages(_nodes);
        }

        public void SetFolderImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null) return;

            _folderImages = images;
            UpdateImages(_nodes);
        }

        public void Clear()
        {
            // Handlers are detached from top-level nodes only, matching the subscriptions made in
            // Add.
            foreach (var node in _nodes.Values)
            {
                node.CheckedUnchecked -= On_SubNodeClicked;
                node.NodeOrSubNodeOpenClosed -= On_NodeInSubNodesOpenClosed;
                node.NodeOrSubNodeClicked -= On_NodeInSubNodesClicked;
                node.NodeOrSubNodeChecked -= On_NodeInSubNodesChecked;
                node.NodeOrSubNodeAdded -= On_NodeInSubNodesAdded;
            }
            _nodes.Clear();
            // The controls are copied out first because Controls.Clear empties the collection;
            // each removed control is then disposed, including any other controls placed in this
            // collection.
            var removed = new Control[Controls.Count];
            Controls.CopyTo(removed, 0);
            Controls.Clear();
            foreach (var control in removed)
                control.Dispose();
            Refresh();
        }

        #endregion

        #region Private methods

        private void Init()
        {
            _nodes = new SortedList<int, HSortedTreeNode>();
        }

        /// <summary>
        /// Folders receive the folder images and pass them on to their children; non-folder nodes
        /// receive the check images, so a folder gets no check images from here.
        /// </summary>
        private void UpdateImages(SortedList<int, HSortedTreeNode> nodes)
        {
            foreach (var subNode in nodes.Values)
                if (subNode.IsFolder)
                {
                    subNode.FolderImages = _folderImages;
                    UpdateImages(subNode.Nodes);
                }
                else
                    subNode.CheckImages = _checkImages;
        }

        private void DrawTree()
        {
            /* All nodes are docked at top; the indentation of each level is set via the left padding. */
            this.SuspendLayout();
            // Suspending layout while every node is re-docked lets layout run once at ResumeLayout
            // instead of after each change.
            DrawTree(_nodes, 0, true);
            this.ResumeLayout();
            this.Refresh();
        }

        /// <summary>
        /// threadIsVisible becomes false once any ancestor folder is closed, so the whole subtree
        /// below it is hidden regardless of each node's ShowNode. With an indent of 10, top nodes
        /// get left padding 0, their children 10 and grandchildren 20.
        /// </summary>
        private void DrawTree(SortedList<int, HSortedTreeNode> nodes, int indent, bool threadIsVisible)
        {
            foreach (var key in nodes.Keys)
            {
                var hSortedTreeNode = nodes[key];
                hSortedTreeNode.Dock = DockStyle.Top;
                hSortedTreeNode.Padding = new Padding(indent, hSortedTreeNode.Padding.Top, hSortedTreeNode.Padding.Right, hSortedTreeNode.Padding.Bottom);
                hSortedTreeNode.Visible = threadIsVisible ? hSortedTreeNode.ShowNode : false;
                // Top-docked controls stack by z-order, so bringing each node to the front in
                // traversal order places it below the nodes handled before it; screen order thus
                // follows key order depth first, with children directly under their folder.
                hSortedTreeNode.BringToFront();
                if (hSortedTreeNode.IsFolder)
                    DrawTree(hSortedTreeNode.Nodes, indent + _indent, threadIsVisible && hSortedTreeNode.Checked);
            }
        }



        private int GetVisibleNodeCount(SortedList<int, HSortedTreeNode> nodes)
        {
            var visibleNodeCount = 0;
            foreach (var node in nodes.Values)
            {
                visibleNodeCount++;
                // Children count only for folders whose Checked is true, which this class treats
                // as open; the folder images are also reassigned on the way.
                if (node.IsFolder && node.Checked)
                {
                    node.FolderImages = _folderImages;
                    visibleNodeCount += GetVisibleNodeCount(node.Nodes);
                }
            }
            return visibleNodeCount;
        }

        /// <summary>
        /// Width is the widest node in the counted part of the tree and height the sum of heights.
        /// Example: two top nodes of height 20, the first an open folder with one child of height
        /// 20, give a height of 60.
        /// </summary>
        private static Size GetPreferredSize(SortedList<int, HSortedTreeNode> nodes)
        {
            var width = 0;
            var height = 0;
            foreach (var node in nodes.Values)
            {
                if (width < node.PreferredSize.Width)
                    width = node.PreferredSize.Width;
                height += node.PreferredSize.Height;
                // Closed folders and plain nodes contribute only their own size.
                if (!node.IsFolder || !node.Checked) continue;
                {
                    var prefSize = GetPreferredSize(node.Nodes);
                    if (width < prefSize.Width)
                        width = prefSize.Width;
                    height += prefSize.Height;
                }
            }

            return new Size(width, height);
        }

        #endregion

        #region Events
        private void On_NodeInSubNodesOpenClosed(object sender, EventArgs e)
        {
            DrawTree();
            NodeOrSubNodeOpenClosed?.Invoke(this, new EventArgs());
        }

        private void On_NodeInSubNodesClicked(object sender, EventArgs e)
        {
            NodeOrSubNodeClicked?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Bound to each top-level node's CheckedUnchecked. For a folder the change opens or closes
        /// it, so the tree is redrawn and NodeOrSubNodeOpenClosed raised; for other nodes
        /// NodeOrSubNodeChecked is raised; NodeOrSubNodeClicked follows in both cases.
        /// </summary>
        private void On_SubNodeClicked(object sender, EventArgs e)
        {
            if (((HSortedTreeNode)sender).IsFolder)
            {
                /* this is for an open close event */
                DrawTree();
                NodeOrSubNodeOpenClosed?.Invoke(this, new EventArgs());
            }
            else
            {
                NodeOrSubNodeChecked?.Invoke(this, new EventArgs());
            }

            NodeOrSubNodeClicked?.Invoke(this, new EventArgs());
        }

        private void On_NodeInSubNodesChecked(object sender, EventArgs e)
        {
            NodeOrSubNodeChecked?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Redraws only when the sender is a folder; other senders cause no redraw here.
        /// </summary>
        private void On_NodeInSubNodesAdded(object sender, EventArgs e)
        {
            if (((HSortedTreeNode)sender).IsFolder)
                DrawTree();
        }
        #endregion
    }
}
