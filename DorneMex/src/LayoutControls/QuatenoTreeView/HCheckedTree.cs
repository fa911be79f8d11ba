/*
 * A Windows Forms user control that shows a tree of HTreeNode child controls stacked top to
 * bottom, where a checked folder node is shown expanded. Add builds a root node with the control's
 * images, colors and font, subscribes to its events, stores it in both _nodes and Controls, then
 * relays out the tree with DrawTree. DrawTree docks nodes in depth-first order, indents them by
 * depth and hides anything under an unchecked folder. Node events are raised again as this
 * control's own events with this as sender. Folder open/close and folder additions trigger a full
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.QuatenoTreeView
{
    public class HCheckedTree : UserControl
    {
        /// <summary>
        /// Pixels added to the left padding per nesting level; with the default 10, a node two
        /// folders deep gets a left padding of 20.
        /// </summary>
        private int _indent = 10;

        /// <summary>
        /// Holds root nodes only; children live in each folder's Nodes list. The Nodes property
        /// returns this same list, so items added to it directly skip Add's event wiring and
        /// layout.
        /// </summary>
        private List<HTreeNode> _nodes;

        /// <summary>
        /// These dictionaries are shared by reference with every node; they stay null until
        /// SetCheckImages or SetFolderImages is called.
        /// </summary>
        private Dictionary<HControlImageName, Image> _checkImages;
        private Dictionary<HControlImageName, Image> _folderImages;

        private IContainer components;

        public event EventHandler<EventArgs> NodeOrSubNodeOpenClosed;
        public event EventHandler<EventArgs> NodeOrSubNodeClicked;
        public event EventHandler<EventArgs> NodeOrSubNodeChecked;

        public HCheckedTree()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sums the heights of the roots and of all descendants of checked folders, and takes the
        /// widest of them as the width; nodes whose ShowNode is false are still counted.
        /// </summary>
        public Size PreferredSize
        {
            get => GetPreferredSize(_nodes);
        }

        /// <summary>
        /// Write-only; the new step is applied at the next DrawTree, which runs on Add, folder
        /// open/close or folder additions.
        /// </summary>
        public int Indent
        {
            set => _indent = value;
        }

        /// <summary>
        /// Counts every root plus the descendants of checked folders, ignoring ShowNode. Reading it
        /// also reassigns _folderImages to each checked folder it passes.
        /// </summary>
        public int VisibleNodeCount
        {
            get => GetVisibleNodeCount(_nodes);
        }

        /// <summary>
        /// These colors are copied into a node only when Add creates it, so changing them later
        /// leaves existing nodes as they are.
        /// </summary>
        public Color NonFolderTextColorChecked { get; set; }
        public Color NonFolderTextColorUnchecked { get; set; }
        public Color NonFolderTextColorDisabled { get; set; }
        public Color NonFolderTextColorHover { get; set; }

        public Color FolderTextColorChecked { get; set; }
        public Color FolderTextColorUnchecked { get; set; }
        public Color FolderTextColorDisabled { get; set; }
        public Color FolderTextColorHover { get; set; }

        public HTreeNode Add(string text, object value)
        {
            // A node added through this overload starts visible and checked.
            return Add(text, value, true, true);
        }

        public HTreeNode Add(string text, object value, bool isVisible, bool isChecked)
        {
            HTreeNode newNode = new HTreeNode(value, text)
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

                Font = Font,
                ShowNode = isVisible,
                Checked = isChecked,
            };
            // The node's own check toggle goes to On_SubNodeClicked, while the other four events
            // carry activity bubbled up from its subnodes.
            newNode.CheckedUnchecked += On_SubNodeClicked;
            newNode.NodeOrSubNodeOpenClosed += On_NodeInSubNodesOpenClosed;
            newNode.NodeOrSubNodeClicked += On_NodeInSubNodesClicked;
            newNode.NodeOrSubNodeChecked += On_NodeInSubNodesChecked;
            newNode.NodeOrSubNodeAdded += On_NodeInSubNodesAdded;

            _nodes.Add(newNode);
            Controls.Add(newNode);

            // The node gets this control's Controls collection only after it has been added to it.
            newNode.CheckedTreeControls = Controls;
            // Every Add relays out the whole tree, so adding many nodes repeats the full layout
            // each time.
            DrawTree();
            return newNode;
        }

        public void SetCheckImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null)
            {
                return;
            }

            _checkImages = images;

            // Walks only into folders: folders receive FolderImages, non-folders receive
            // CheckImages, and neither receives the other dictionary.
            UpdateImages(_nodes);
        }

        public void SetFolderImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null)
            {
                return;
            }

            _folderImages = images;

            UpdateImages(_nodes);
        }

        public void Clear()
        {
            _nodes.Clear();
            Controls.Clear();
            Refresh();
        }

        private void Init()
        {
            _nodes = new List<HTreeNode>();
        }

        private void UpdateImages(List<HTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.IsFolder)
                {
                    node.FolderImages = _folderImages;
                    UpdateImages(node.Nodes);
                }
                else
                {
                    node.CheckImages = _checkImages;
                }
            }
        }

        private void DrawTree()
        {
            // Layout is held off until every node's dock, padding and visibility are set, so the
            // tree is arranged once.
            SuspendLayout();

            DrawTree(_nodes, 0, true);

            ResumeLayout();
            Refresh();
        }

        /// <summary>
        /// threadIsVisible is false once any ancestor folder is unchecked, and it stays false for
        /// the rest of that branch.
        /// </summary>
        private void DrawTree(List<HTreeNode> nodes, int indent, bool threadIsVisible)
        {
            foreach (var node in nodes)
            {
                node.Dock = DockStyle.Top;
                // Only the left padding is replaced; top, right and bottom keep the node's own
                // values.
                node.Padding = new Padding(indent, node.Padding.Top, node.Padding.Right, node.Padding.Bottom);
                // For example, a node with ShowNode true under an unchecked folder is hidden, and
                // a node with ShowNode false is hidden even when all its ancestors are open.
                node.Visible = threadIsVisible ? node.ShowNode : false;
                // Top-docked controls are placed in reverse z-order, so bringing each node to the
                // front in traversal order puts it below the ones before it. The result is a
                // depth-first, top-down listing.
                node.BringToFront();

                if (node.IsFolder)
                {
                    // Children sit one _indent deeper and are shown only if this folder and all of
                    // its ancestors are checked.
                    DrawTree(node.Nodes, indent + _indent, threadIsVisible && node.Checked);
                }
            }
        }

        private int GetVisibleNodeCount(List<HTreeNode> nodes)
        {
            int returnedCount = 0;

            foreach (var node in nodes)
            {
                returnedCount++;

                if (node.IsFolder && node.Checked)
                {
                    node.FolderImages = _folderImages;
                    returnedCount += GetVisibleNodeCount(node.Nodes);
                }
            }

            return returnedCount;
        }

        private static Size GetPreferredSize(List<HTreeNode> nodes)
        {
            int width = 0;
            int height = 0;

            foreach (var node in nodes)
            {
                if (width < node.PreferredSize.Width)
                {
                    width = node.PreferredSize.Width;
                }

                height += node.PreferredSize.Height;

                if (node.IsFolder && node.Checked)
                {
                    // A checked folder adds its subtree's height and can widen the result. An
                    // unchecked folder contributes only its own size.
                    Size subnodesPNodesreferredSize = GetPreferredSize(node.Nodes);

                    if (width < subnodesPNodesreferredSize.Width)
                    {
                        width = subnodesPNodesreferredSize.Width;
                    }

                    height += subnodesPNodesreferredSize.Height;
                }
            }

            return new Size(width, height);
        }

        #region ------ Events ------
        /// <summary>
        /// Opening or closing a nested folder changes which rows are visible, so the whole tree is
        /// relaid before listeners are told.
        /// </summary>
        private void On_NodeInSubNodesOpenClosed(object sender, EventArgs e)
        {
            DrawTree();

            if (NodeOrSubNodeOpenClosed != null)
            {
                NodeOrSubNodeOpenClosed(this, new EventArgs());
            }
        }

        private void On_NodeInSubNodesClicked(object sender, EventArgs e)
        {
            if (NodeOrSubNodeClicked != null)
            {
                NodeOrSubNodeClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Toggling a root folder redraws and raises NodeOrSubNodeOpenClosed, while a root
        /// non-folder raises NodeOrSubNodeChecked. In both cases NodeOrSubNodeClicked follows.
        /// </summary>
        private void On_SubNodeClicked(object sender, EventArgs e)
        {
            HTreeNode node = (HTreeNode)sender;

            if (node.IsFolder)
            {
                DrawTree();

                if (NodeOrSubNodeOpenClosed != null)
                {
                    NodeOrSubNodeOpenClosed(this, new EventArgs());
                }
            }
            else
            {
                if (NodeOrSubNodeChecked != null)
                {
                    NodeOrSubNodeChecked(this, new EventArgs());
                }
            }

            if (NodeOrSubNodeClicked != null)
            {
                NodeOrSubNodeClicked(this, new EventArgs());
            }
        }

        private void On_NodeInSubNodesChecked(object sender, EventArgs e)
        {
            if (NodeOrSubNodeChecked != null)
            {
                NodeOrSubNodeChecked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only additions whose sender is a folder cause a redraw.
        /// </summary>
        private void On_NodeInSubNodesAdded(object sender, EventArgs e)
        {
            HTreeNode node = (HTreeNode)sender;

            if (node.IsFolder)
            {
                DrawTree();
            }
        }
        #endregion

        public List<HTreeNode> Nodes
        {
            get => _nodes;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            Font = new Font("Microsoft Sans Serif", 9.75F);
            Margin = new Padding(0);
            Name = "HCheckedTree";
            Size = new Size(229, 33);

            ResumeLayout(false);
        }
    }
}
