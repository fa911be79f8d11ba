/*
 * A WinForms control that shows a byte array as spaced hex text in a read-only rich text box, with
 * a row-offset column beside it, a fixed column header above and a separate vertical scrollbar
 * that moves both boxes. Setting Data rebuilds the hex text and row headers and resets the
 * scrollbar range. MarkBytes repaints all background colour: it clears everything, reapplies the
 * stored error marks, and for a selection paints it, scrolls to its row and blends colours where
 * it overlaps stored marks. The _ignoreSelectEvents flag hides those programmatic selections, so
 * only user selections raise SelectedBytesChanged, with byte index and count derived from
 * character positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DorneMex
{
    /// <summary>
    /// Shows _data as hex, three characters per byte with no line breaks, so byte i sits at text
    /// offset i*3. The code counts 48 characters as one row of 16 bytes.
    /// </summary>
    public class HexView : UserControl
    {
        /// <summary>
        /// Stays null until Data is first given a non-null array; PopulateView only runs after such
        /// an assignment.
        /// </summary>
        private byte[] _data;

        private const int DISPLAY_CHARS_PER_ROW = 48;
        /// <summary>
        /// Each row header is these four hex digits plus a trailing "x", five characters in all,
        /// which scrollBar_Scroll uses to find a row's position in txtRowHeader.
        /// </summary>
        private const int NUMBER_OF_CHARS_PER_ROW_HEADER = 4;
        private const int DISPLAY_BYTES_PER_ROW = 16;
        private const string FIRST_ROW = "";
        /// <summary>
        /// Weight of the mark colour in a blend; the selection colour gets ALPHA_BLEND_BACKGROUND.
        /// </summary>
        private const double ALPHA_BLEND_MARKS = 0.3;
        private const double ALPHA_BLEND_BACKGROUND = 0.7;

        /// <summary>
        /// True while MarkBytes moves txtView's selection, so txtView_SelectionChanged does not
        /// report those moves as user picks.
        /// </summary>
        private bool _ignoreSelectEvents = false;

        /// <summary>
        /// Each entry is {start byte, byte count}. MarkBytes adds entries and only
        /// ClearPermanentMarks removes them; duplicates are kept and repainted every time.
        /// </summary>
        private List<int[]> _permanentElementMarks = new List<int[]>();
        private List<int[]> _permanentLengthMarks = new List<int[]>();

        private IContainer components = null;
        private RichTextBox txtView;
        private TableLayoutPanel tableLayoutPanel1;
        private RichTextBox txtRowHeader;
        private RichTextBox txtColumnHeader;
        private VScrollBar scrollBar;


        public byte[] Data
        {
            get { return _data; }
            set
            {
                // A null value is ignored and the previous data stays shown.
                if(value != null)
                {
                    _data = value;
                    PopulateView();
                }
            }
        }
        public HexView()
        {
            InitializeComponent();
            txtColumnHeader.BackColor = SystemColors.Window;
            txtRowHeader.BackColor = SystemColors.Window;
            txtView.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Raised with byte index and count when the user changes the selection in txtView; never
        /// raised from inside MarkBytes.
        /// </summary>
        public event EventHandler<SelectedBytesEventArgs> SelectedBytesChanged;

        /// <summary>
        /// Order matters: clear all colour, redraw the permanent marks, then the selection, then
        /// the blended overlaps, so each layer paints over the one before. Error marks are stored
        /// and redrawn on every later call.
        /// </summary>
        public void MarkBytes(int index, int numberOfBytes, Color background, HexViewMarkType markType = HexViewMarkType.Select)
        {
            // Set before the first Select so that SelectAll and every MarkBytesInText call below
            // stay silent.
            _ignoreSelectEvents = true;
            txtView.SelectAll();
            txtView.SelectionBackColor = Color.White;

            if(markType == HexViewMarkType.ErrorInElement)
            {
                // The stored range is drawn in orange below, whatever background was passed.
                _permanentElementMarks.Add(new int[] { index, numberOfBytes });
            }

            if(markType == HexViewMarkType.ErrorInLength)
            {
                _permanentLengthMarks.Add(new int[] { index, numberOfBytes });
            }

            for (int i = 0; i < _permanentElementMarks.Count; i++)
            {
                MarkBytesInText(_permanentElementMarks[i][0], _permanentElementMarks[i][1], Color.Orange, false);
            }

            // Drawn after the element marks, so red wins where both overlap.
            for(int i = 0; i < _permanentLengthMarks.Count; i++)
            {
                MarkBytesInText(_permanentLengthMarks[i][0], _permanentLengthMarks[i][1],Color.Red, false);

            }

            // Only a Select call paints the given range and scrolls to it; the error-mark types
            // just store their range and repaint the stored lists.
            if(markType == HexViewMarkType.Select)
            {
                MarkBytesInText(index, numberOfBytes, background, true);

                // The parts of stored marks inside the selection are repainted in a blend so both
                // the mark and the selection stay visible.
                var elementsElementMarks = GetElementsOfListInByteArea(_permanentElementMarks, index, numberOfBytes);
                // The weights sum to 1, so each channel stays within 0-255. E.g. orange
                // (255,165,0) over (173,216,230) gives (197,200,161).
                var elementColorOverlap = Color.FromArgb(
                                            (int)(ALPHA_BLEND_MARKS * Color.Orange.R + (ALPHA_BLEND_BACKGROUND * background.R)),
                                            (int)(ALPHA_BLEND_MARKS * Color.Orange.G + (ALPHA_BLEND_BACKGROUND * background.G)),
                                            (int)(ALPHA_BLEND_MARKS * Color.Orange.B + (ALPHA_BLEND_BACKGROUND * background.B))
                                        ); 

                for(int i = 0; i< elementsElementMarks.Count; i++)
                {
                    MarkBytesInText(elementsElementMarks[i][0], elementsElementMarks[i][1], elementColorOverlap, false);
                }

                // Drawn after the orange blends, so the red blend wins where both overlap. E.g.
                // red (255,0,0) over (173,216,230) gives (197,151,161).
                var elementsLengthMarks = GetElementsOfListInByteArea(_permanentLengthMarks, index, numberOfBytes);
                var lengthColorOverlap = Color.FromArgb(
                                            (int)(ALPHA_BLEND_MARKS * Color.Red.R + (ALPHA_BLEND_BACKGROUND * background.R)),
                                            (int)(ALPHA_BLEND_MARKS * Color.Red.G + (ALPHA_BLEND_BACKGROUND * background.G)),
                                            (int)(ALPHA_BLEND_MARKS * Color.Red.B + (ALPHA_BLEND_BACKGROUND * background.B))
                                        );

                for (int i = 0; i < elementsLengthMarks.Count; i++)
                {
                    MarkBytesInText(elementsLengthMarks[i][0], elementsLengthMarks[i][1], lengthColorOverlap, false);
                }
            }
            _ignoreSelectEvents = false;
        }

        /// <summary>
        /// Only empties the lists; the coloured text stays until the next MarkBytes call repaints.
        /// </summary>
        public void ClearPermanentMarks()
        {
            _permanentElementMarks.Clear();
            _permanentLengthMarks.Clear();
        }

        /// <summary>
        /// Clips each [start, length] mark to the window [index, index+length). E.g. for window
        /// 4..13, mark [2,5] becomes [4,3] and mark [10,8] becomes [10,4]. Marks that only touch
        /// the window are dropped, and entries shorter than two ints are skipped.
        /// </summary>
        private List<int[]> GetElementsOfListInByteArea(List<int[]> listToBeChecked, int index, int length)
        {
            var matchinglist = new List<int[]>();
            foreach(var element in listToBeChecked)
            {
                if(element.Length >= 2)
                {
                    // Mark starts before the window and reaches into it, so the clipped part
                    // starts at index.
                    if(element[0] < index && element[0]+element[1] > index)
                    {
                        // If the window runs past the mark's end, keep the rest of the mark;
                        // otherwise the mark covers the whole window.
                        if ((index + length) > element[0] + element[1] )
                            matchinglist.Add(new int[] { index, (element[0] + element[1]) - index });
                        else
                            matchinglist.Add(new int[] { index, length });

                    }else if(element[0] >= index && element[0] < index+length)
                    {
                        // Mark starts inside the window; it is cut at the window end if it runs
                        // past it.
                        if ((element[0]+element[1]) > (index + length))
                            matchinglist.Add(new int[] { element[0], (index + length) - element[0] });
                        else
                            matchinglist.Add(new int[] { element[0], element[1] });
                    }
                      
                }
                
            }
            return matchinglist;
        }

        private void MarkBytesInText(int index, int numberOfBytes, Color background, bool scroll)
        {
            // Row and column of the byte, used to find its text offset and the scroll position.
            int currentRow = (int)(index / DISPLAY_BYTES_PER_ROW);
            int startIndex = index % DISPLAY_BYTES_PER_ROW;

            // A length of n*3-1 leaves out the trailing space. E.g. index 35 is row 2, column 3,
            // text offset 105.
            txtView.Select(FIRST_ROW.Length + (currentRow * DISPLAY_CHARS_PER_ROW) + (startIndex * 3), (numberOfBytes * 3) - 1);
            // Colours whatever txtView.Select just selected.
            txtView.SelectionBackColor = background;

            if(scroll)
            {
                // Setting Value does not raise Scroll, so the handler is called directly to move
                // the text.
                scrollBar.Value = currentRow;
                scrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.EndScroll, scrollBar.Value));

            }
        }

        private void PopulateView()
        {
            // BitConverter gives pairs joined by dashes; replacing them with spaces gives three
            // characters per byte except the last.
            string content = BitConverter.ToString(_data);
            content = content.Replace("-", " ");
            string rowHeader = string.Empty;
            // The text is 3n-1 characters long, never a multiple of 48, so this is the number of
            // rows needed: 16 bytes give 47/48+1 = 1 and 17 bytes give 50/48+1 = 2. Empty data
            // still yields one row.
            int numberOfRows = (int)(content.Length / DISPLAY_CHARS_PER_ROW) + 1;

            for (int i = 0; i < numberOfRows; i++)
            {
                // Row number as hex, left-padded with zeros to four digits.
                string valueToAdd = i.ToString("X");
                while (valueToAdd.Length < NUMBER_OF_CHARS_PER_ROW_HEADER)
                    valueToAdd = valueToAdd.Insert(0, "0");
                // Row i starts at byte i*16, so row 26 reads 001Ax, with the x standing for the
                // low digit of offsets 0x1A0-0x1AF.
                valueToAdd = valueToAdd.Insert(valueToAdd.Length, "x");
                // Headers are joined with no separator, so row i starts at character i*5.
                rowHeader += valueToAdd;
            }

            txtView.Text = FIRST_ROW;
            txtView.Text = content;
            txtRowHeader.Text = rowHeader;

            PopulateScrollBar(numberOfRows);
        }

        private void PopulateScrollBar(int numberOfRows)
        {
            scrollBar.Minimum = 0;
            // Maximum is one above the last row index; 17 bytes give two rows and a range of 0 to
            // 2.
            scrollBar.Maximum = numberOfRows;
        }

        /// <summary>
        /// Turns the bar's row value into caret positions: character NewValue*48 in txtView and
        /// NewValue*5 in txtRowHeader.
        /// </summary>
        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // The boxes have no scrollbars of their own, so placing the caret and scrolling to it
            // is how the external bar moves them.
            txtView.Select(e.NewValue * DISPLAY_CHARS_PER_ROW, 0);
            txtRowHeader.Select(e.NewValue * (NUMBER_OF_CHARS_PER_ROW_HEADER + 1), 0);

            txtRowHeader.ScrollToCaret();
            txtView.ScrollToCaret();
        }

        private void txtView_SelectionChanged(object sender, EventArgs e)
        {
            if(!_ignoreSelectEvents)
            {
                // Integer division by three maps character positions back to byte positions; a
                // partly selected byte is rounded down.
                int numberOfBytes = txtView.SelectionLength / 3;
                // E.g. a selection starting at character 7 with length 8 gives index 2 and count
                // 2.
                int index = txtView.SelectionStart / 3;

                SelectedBytesChanged?.Invoke(this, new SelectedBytesEventArgs(index, numberOfBytes));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed when it exists; child controls are
            // disposed through the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 4-column, 2-row table: row header on the left, hex text in the middle,
        /// scrollbar to the right, column header above the text. All three boxes use the monospaced
        /// Courier New font so characters line up across rows, and the header boxes are disabled so
        /// they cannot take focus or a selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtView = new RichTextBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtRowHeader = new RichTextBox();
            this.txtColumnHeader = new RichTextBox();
            this.scrollBar = new VScrollBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtView
            // 
            this.txtView.BackColor = SystemColors.Window;
            this.txtView.BorderStyle = BorderStyle.None;
            this.txtView.Dock = DockStyle.Fill;
            this.txtView.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtView.Location = new Point(48, 23);
            this.txtView.Name = "txtView";
            this.txtView.ReadOnly = true;
            this.txtView.ScrollBars = RichTextBoxScrollBars.None;
            this.txtView.Size = new Size(344, 462);
            this.txtView.TabIndex = 0;
            this.txtView.Text = "";
            this.txtView.SelectionChanged += new EventHandler(this.txtView_SelectionChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 350F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtView, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRowHeader, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtColumnHeader, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.scrollBar, 2, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(417, 488);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // txtRowHeader
            // 
            this.txtRowHeader.BackColor = SystemColors.Window;
            this.txtRowHeader.BorderStyle = BorderStyle.None;
            this.txtRowHeader.Dock = DockStyle.Fill;
            this.txtRowHeader.Enabled = false;
            this.txtRowHeader.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtRowHeader.ForeColor = Color.Blue;
            this.txtRowHeader.Location = new Point(3, 23);
            this.txtRowHeader.Name = "txtRowHeader";
            this.txtRowHeader.ReadOnly = true;
            this.txtRowHeader.RightMargin = 35;
            this.txtRowHeader.ScrollBars = RichTextBoxScrollBars.None;
            this.txtRowHeader.Size = new Size(39, 462);
            this.txtRowHeader.TabIndex = 2;
            this.txtRowHeader.Text = "";
            // 
            // txtColumnHeader
            // 
            this.txtColumnHeader.BackColor = SystemColors.Window;
            this.txtColumnHeader.BorderStyle = BorderStyle.None;
            this.txtColumnHeader.Dock = DockStyle.Fill;
            this.txtColumnHeader.Enabled = false;
            this.txtColumnHeader.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtColumnHeader.ForeColor = Color.Blue;
            this.txtColumnHeader.Location = new Point(48, 3);
            this.txtColumnHeader.Name = "txtColumnHeader";
            this.txtColumnHeader.ReadOnly = true;
            this.txtColumnHeader.ScrollBars = RichTextBoxScrollBars.None;
            this.txtColumnHeader.Size = new Size(344, 14);
            this.txtColumnHeader.TabIndex = 3;
            this.txtColumnHeader.Text = " 0  1  2  3  4  5  6  7  8  9  A  B  C  D  E  F";
            // 
            // scrollBar
            // 
            this.scrollBar.Dock = DockStyle.Fill;
            this.scrollBar.Location = new Point(395, 20);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new Size(20, 468);
            this.scrollBar.TabIndex = 4;
            this.scrollBar.Scroll += new ScrollEventHandler(this.scrollBar_Scroll);
            // 
            // HexView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "HexView";
            this.Size = new Size(417, 488);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
