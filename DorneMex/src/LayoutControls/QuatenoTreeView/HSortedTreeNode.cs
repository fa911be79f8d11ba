/*
 * Builds a tree of check-box nodes whose children are kept in order by an integer sort key. A node
 * becomes a folder as soon as it has a child. At that point Add switches its images to the folder
 * set and its text colors to the folder palette. Each new child copies the parent's images, colors
 * and font, and is added to one control collection shared by the whole tree. Each child's events
 * are wired to its parent, so open/close, click and add notifications are passed upward node by
 * node toward the root.
 */
using TaldaLix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.QuatenoTreeView
{
    public class HSortedTreeNode : HCheckBox
    {

        /// <summary>
        /// Two palettes are held, one for leaves and one for folders; SetTextColor copies whichever
        /// palette matches the current folder state into the base text colors.
        /// </summary>
        private Color _nonFolderTextColorChecked;
        private Color _nonFolderTextColorUnchecked;
        private Color _nonFolderTextColorDisabled;
        private Color _nonFolderTextColorHover;
        private Color _folderTextColorChecked;
        private Color _folderTextColorUnchecked;
        private Color _folderTextColorDisabled;

        /// <summary>
        /// Keyed by the sort value given to Add, so children enumerate in ascending key order
        /// whatever order they were added in.
        /// </summary>
        private SortedList<int, HSortedTreeNode> _nodes;

        /// <summary>
        /// Every ancestor relays open/close and click with itself as sender. NodeOrSubNodeChecked
        /// is raised only by the direct parent of a checked leaf. NodeOrSubNodeAdded keeps the node
        /// that gained a child as its sender.
        /// </summary>
        public event EventHandler<EventArgs> NodeOrSubNodeOpenClosed;
        public event EventHandler<EventArgs> NodeOrSubNodeClicked;
        public event EventHandler<EventArgs> NodeOrSubNodeChecked;
        public event EventHandler<EventArgs> NodeOrSubNodeAdded;

        private Dictionary<HControlImageName, Image> _checkImages;
        private Dictionary<HControlImageName, Image> _folderImages;

        #region Properties
        /// <summary>
        /// Each color setter reapplies the palette at once. Children received copies of the colors
        /// in Add, so changing a color later leaves existing children unchanged.
        /// </summary>
        public Color NonFolderTextColorChecked
        {
            get { return _nonFolderTextColorChecked; }
            set
            {
                _nonFolderTextColorChecked = value;
                SetTextColor();
            }
        }

        public Color NonFolderTextColorUnchecked
        {
            get { return _nonFolderTextColorUnchecked; }
            set
            {
                _nonFolderTextColorUnchecked = value;
                SetTextColor();
            }
        }

        public Color NonFolderTextColorDisabled
        {
            get { return _nonFolderTextColorDisabled; }
            set
            {
                _nonFolderTextColorDisabled = value;
                SetTextColor();
            }
        }

        public Color NonFolderTextColorHover
        {
            get { return _nonFolderTextColorHover; }
            set
            {
                _nonFolderTextColorHover = value;
                SetTextColor();
            }
        }

        public Color FolderTextColorChecked
        {
            get { return _folderTextColorChecked; }
            set
            {
                _folderTextColorChecked = value;
                SetTextColor();
            }
        }

        public Color FolderTextColorUnchecked
        {
            get { return _folderTextColorUnchecked; }
            set
            {
                _folderTextColorUnchecked = value;
                SetTextColor();
            }
        }

        public Color FolderTextColorDisabled
        {
            get { return _folderTextColorDisabled; }
            set
            {
                _folderTextColorDisabled = value;
                SetTextColor();
            }
        }

        private Color _folderTextColorHover;
        public Color FolderTextColorHover
        {
            get { return _folderTextColorHover; }
            set
            {
                _folderTextColorHover = value;
                SetTextColor();
            }
        }

        /// <summary>
        /// Applied immediately only while this node is a leaf; a folder just stores the set and
        /// hands it to children added later.
        /// </summary>
        public Dictionary<HControlImageName, Image> CheckImages
        {
            set
            {
                _checkImages = value;
                if (!IsFolder) SetImages(_checkImages);
            }
        }

        /// <summary>
        /// Applied immediately only if this node is already a folder; a leaf stores the set and Add
        /// applies it when the first child arrives.
        /// </summary>
        public Dictionary<HControlImageName, Image> FolderImages
        {
            set
            {
                _folderImages = value;
                if (IsFolder) SetImages(_folderImages);
            }
        }

        /// <summary>
        /// Not stored but derived from the child count, so any change made through the collection
        /// returned by Nodes also changes folder status.
        /// </summary>
        public bool IsFolder
        {
            get
            {
                return _nodes.Count > 0;
            }
        }

        /// <summary>
        /// Returns the live collection rather than a copy.
        /// </summary>
        public SortedList<int, HSortedTreeNode> Nodes
        {
            get
            {
                return _nodes;
            }
        }

        public bool ShowNode { get; set; }

        /// <summary>
        /// Must be set before the first Add, which adds every child to it; the same collection is
        /// handed down so all descendants sit flat in one collection.
        /// </summary>
        public Control.ControlCollection CheckedTreeControls { private get; set; }

        #endregion

        /// <summary>
        /// Starts as a leaf showing the check images, with default Color values in both palettes
        /// and an empty folder image set.
        /// </summary>
        public HSortedTreeNode(object value, string valueText) 
            : base(value, valueText)
        {
            _nodes = new SortedList<int, HSortedTreeNode>();

            _checkImages = new Dictionary<HControlImageName, Image>{
                { HControlImageName.ButtonSelected, Properties.Resources.Checkbox_ok },
                { HControlImageName.ButtonDisabled, Properties.Resources.Checkbox },
            };
            SetImages(_checkImages);
            _folderImages = new Dictionary<HControlImageName, Image>();

            SetTextColor();
        }

        /// <summary>
        /// Shorthand that adds a visible, checked child with no right-side text.
        /// </summary>
        public HSortedTreeNode Add(string text, object value, int sort)
        {
            return Add(text, value, sort, true, true);
        }

        /// <summary>
        /// Example: Add("b", x, 20) followed by Add("a", y, 10) leaves Nodes ordered a, b. A
        /// further Add with key 10 makes SortedList throw ArgumentException before the child
        /// reaches the control collection.
        /// </summary>
        public HSortedTreeNode Add(string text, object value, int sort, bool isVisible, bool isChecked, string rightText = null)
        {
            // Runs before _nodes.Add, so the switch to folder images happens only when the first
            // child is added.
            if (!IsFolder) SetImages(_folderImages);
            // The new child has no children yet, so its CheckImages setter applies the check
            // images and its FolderImages setter only stores them.
            var child = new HSortedTreeNode(value, text)
            {
                CheckImages = _checkImages,
                FolderImages = _folderImages,
                NonFolderTextColorChecked = _nonFolderTextColorChecked,
                NonFolderTextColorUnchecked = _nonFolderTextColorUnchecked,
                NonFolderTextColorDisabled = _nonFolderTextColorDisabled,
                NonFolderTextColorHover = _nonFolderTextColorHover,
                FolderTextColorChecked = _folderTextColorChecked,
                FolderTextColorUnchecked = _folderTextColorUnchecked,
                FolderTextColorDisabled = _folderTextColorDisabled,
                FolderTextColorHover = _folderTextColorHover,
                Font = this.Font,
                ShowNode = isVisible,
                Checked = isChecked,
                TextRightSide = rightText
            };
            // CheckedUnchecked belongs to the base class; the other three are the child's own
            // relayed events, which is how notifications climb more than one level.
            child.CheckedUnchecked += On_SubNodeChecked;
            child.NodeOrSubNodeOpenClosed += On_NodeInTreeOpenClosed;
            child.NodeOrSubNodeClicked += On_SubNodeClicked;
            child.NodeOrSubNodeAdded += On_SubNodeAdded;

            _nodes.Add(sort, child);
            // Passing the shared collection on lets this child add its own children to the same
            // collection.
            child.CheckedTreeControls = CheckedTreeControls;
            CheckedTreeControls.Add(child);
            // Runs after _nodes.Add, so IsFolder is already true and the folder palette is
            // applied.
            SetTextColor();

            if (NodeOrSubNodeAdded != null)
                NodeOrSubNodeAdded.Invoke(this, new EventArgs());

            return child;
        }

        /// <summary>
        /// Only stores the images and applies nothing now; a null argument is ignored.
        /// </summary>
        public void SetCheckImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null) return;
            _checkImages = images;
        }

        public void SetFolderImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null) return;
            _folderImages = images;
        }

        public override string ToString()
        {
            return base.ToString() + "    name =  " + Text;
        }


        private void SetTextColor()
        {
            if (IsFolder)
            {
                TextColorUnchecked = _folderTextColorUnchecked;
                TextColorChecked = _folderTextColorChecked;
                TextColorDisabled = _folderTextColorDisabled;
                TextColorHover = _folderTextColorHover;
            }
            else
            {
                TextColorUnchecked = _nonFolderTextColorUnchecked;
                TextColorChecked = _nonFolderTextColorChecked;
                TextColorDisabled = _nonFolderTextColorDisabled;
                TextColorHover = _nonFolderTextColorHover;
            }
        }

        /// <summary>
        /// Replaces the sender with this node at each level, so a subscriber on the root always
        /// sees the root as sender.
        /// </summary>
        private void On_NodeInTreeOpenClosed(object sender, EventArgs e)
        {
            if (NodeOrSubNodeOpenClosed != null)
                NodeOrSubNodeOpenClosed.Invoke(this, new EventArgs());
        }

        private void On_SubNodeClicked(object sender, EventArgs e)
        {
            if (NodeOrSubNodeClicked != null) 
                NodeOrSubNodeClicked.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Handles a direct child's check change. A folder child's toggle is reported as open/close
        /// and a leaf's as a check, and both are also reported as a click.
        /// </summary>
        private void On_SubNodeChecked(object sender, EventArgs e)
        {
            if (((HSortedTreeNode)sender).IsFolder)
            {
                if (NodeOrSubNodeOpenClosed != null)
                    NodeOrSubNodeOpenClosed.Invoke(this, new EventArgs());
            }
            else if (NodeOrSubNodeChecked != null) 
                NodeOrSubNodeChecked.Invoke(this, new EventArgs());

            if (NodeOrSubNodeClicked != null)
                NodeOrSubNodeClicked.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Passes the sender through unchanged, so root subscribers learn which node gained a child
        /// rather than which ancestor relayed the event.
        /// </summary>
        private void On_SubNodeAdded(object sender, EventArgs e)
        {
            if (NodeOrSubNodeAdded != null)
                NodeOrSubNodeAdded(sender, new EventArgs());
        }
    }
}
