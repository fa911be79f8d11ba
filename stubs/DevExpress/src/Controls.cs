// Stand-in for DevExpress.XtraEditors.Controls (DevExpress is not available here): only the
// members that easySET's LogEntriesNavigationPanel uses.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        MiddleCenter,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Combo,
        Ellipsis,
        Delete,
        OK,
        Close
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum DateEditCalendarViewType
    {
        MonthInfo,
        YearInfo,
        YearsInfo,
        YearsGroupInfo
    }

    /// <summary>
    /// A button of an editor: its kind and the image shown on it.
    /// </summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Combo)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Enabled = true;
            Visible = true;
        }

        /// <summary>
        /// superTip and enableImageTransparency are ignored in this stub, which has no properties
        /// for them; DevExpress keeps both on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, object superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut;
            Appearance = appearance;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler Changed;

        private Image _image;
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
            {
                Add(button);
            }
        }
    }

    /// <summary>
    /// Empty in this stub; DevExpress's ClosedEventArgs carries the CloseMode of the popup.
    /// </summary>
    public class ClosedEventArgs : EventArgs
    {
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}

namespace DevExpress.XtraEditors.Calendar
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// Lets a handler draw one calendar cell itself; Handled tells that it did.
    /// </summary>
    public class CustomDrawDayNumberCellEventArgs : EventArgs
    {
        public CustomDrawDayNumberCellEventArgs(Graphics graphics, Rectangle bounds, DateTime date,
            DateEditCalendarViewType view, bool highlighted, AppearanceObject style)
        {
            Graphics = graphics;
            Bounds = bounds;
            Date = date;
            View = view;
            Highlighted = highlighted;
            Style = style;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public DateTime Date { get; private set; }
        public DateEditCalendarViewType View { get; private set; }
        public bool Highlighted { get; private set; }
        public AppearanceObject Style { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawDayNumberCellEventHandler(object sender, CustomDrawDayNumberCellEventArgs e);
}
