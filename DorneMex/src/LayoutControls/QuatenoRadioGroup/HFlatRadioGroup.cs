using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TaldaLix;

namespace DorneMex.LayoutControls.QuatenoRadioGroup
{
	/// <summary>
	/// UserControl, das einen RadioButton in flachem Stil darstellt.
	/// </summary>
	public sealed class HFlatRadioGroup : UserControl
	{
		private readonly List<HFlatRadioButton> _radioButtons = new List<HFlatRadioButton>();
		private int _maximumWidthPerButton;
		private readonly System.Drawing.Color _selectColor = Color.FromArgb(233, 93, 14);
		private readonly Color _bottomLineColor = Color.FromArgb(181, 181, 181);
		private readonly Color _fontColor = Color.FromArgb(99, 99, 99);
		private readonly Color _backgroundColor = Color.White;
		private const int PaintPadding = 10;
		private const int PaintMargin = 5;
		private const int BottomLineHeight = 1;
		private const int SelectionHeight = 5;
		/// <summary>
		/// The control height is fixed at this value. The underline, the bottom line and the slot
		/// height are all placed relative to it.
		/// </summary>
		private const int MaxHeight = 45;
		private HFlatRadioButton _selectedRadioButton;
		private readonly Font _normalButtonFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		private readonly Font _selectedButtonFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		private bool _itemHover;
		private HFlatRadioButton _hoverButton;
		private IContainer components;
		
		/// <summary>
		/// Konstruktor für HFlatRadioGroup.
		/// </summary>
		public HFlatRadioGroup()
		{
			InitializeComponent();

			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, true);

			// This runs after InitializeComponent and replaces its 100 px minimum width with 0. A
			// zero width in MinimumSize and MaximumSize sets no limit on width; only the height is
			// pinned to MaxHeight.
			SuspendLayout();
			Size = new Size(0, MaxHeight);
			MaximumSize = new Size(0, MaxHeight);
			MinimumSize = new Size(0, MaxHeight);
			ResumeLayout();
		}

		/// <summary>
		/// Fügt einen Radiobutton der Gruppe hinzu.
		/// </summary>
		/// <param name="flatRadioButton">Radiobutton, der hinzugefügt werden soll.</param>
		public void AddButton(HFlatRadioButton flatRadioButton)
		{
			// Adding the same instance twice lists it twice and subscribes to its NameChanged
			// twice.
			_radioButtons.Add(flatRadioButton);
			flatRadioButton.NameChanged += flatRadioButton_NameChanged;
			// The common slot width only grows. A shorter name, a rename or Clear never reduces
			// it, so every slot is as wide as the widest name seen so far.
			int buttonNameWidth = MeasureText(flatRadioButton.Name);
			if (buttonNameWidth > _maximumWidthPerButton)
			{
				_maximumWidthPerButton = buttonNameWidth;
			}
			Invalidate();
		}

		/// <summary>
		/// Löscht alle Radiobuttons.
		/// </summary>
		public void Clear()
		{
			_selectedRadioButton = null;
			_radioButtons.Clear();
			Invalidate();
		}

		/// <summary>
		/// Methode wird aufgerufen, wenn der Name eines Radiobuttons geändert wird. Es wird geprüft ob der Name breiter als das in dieser Gruppe
		/// bis jetzt breiteste ist.
		/// </summary>
		/// <param name="sender">Sender vom Event.</param>
		/// <param name="e">Weitere Informationen zum Event.</param>
		private void flatRadioButton_NameChanged(object sender, HFlatRadioButtonEventArgs e)
		{
			if ((e == null) || (e.RadioButton == null))
			{
				return;
			}
			int buttonNameWidth = MeasureText(e.RadioButton.Name);
			if (buttonNameWidth > _maximumWidthPerButton)
			{
				_maximumWidthPerButton = buttonNameWidth;
			}
			Invalidate();
		}

		/// <summary>
		/// Eventhandler, der ausgelöst wird, wenn ein Radiobutton geändert wird.
		/// </summary>
		public event EventHandler<HFlatRadioButtonEventArgs> ItemClicked;

		/// <summary>
		/// Liste alle Radiobuttons in einer ReadOnly Version.
		/// Änderungen in der Liste können nicht gemacht werden.
		/// </summary>
		public System.Collections.ObjectModel.ReadOnlyCollection<HFlatRadioButton> RadioButtons
		{
			get
			{
				return _radioButtons.AsReadOnly();
			}
		}

		/// <summary>
		/// Selectiert den übergebenen Button.
		/// </summary>
		/// <param name="radioButton">Radiobutton der selectiert werden soll.</param>
		public void SelectRadioButton(HFlatRadioButton radioButton)
		{
			foreach (HFlatRadioButton flatRadioButton in _radioButtons)
			{
				// Matching uses GUID equality. A button that is not in the group leaves the
				// selection unchanged. ItemClicked is not raised here.
				if (radioButton == flatRadioButton)
				{
					_selectedRadioButton = flatRadioButton;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Ermittelt die Breite der übergebenen Zeichenfolge.
		/// </summary>
		/// <param name="name">Zeichenfolge, deren Breite ermittelt werden soll.</param>
		/// <returns>Breite.</returns>
		private int MeasureText(string name)
		{
			// Width is measured with the regular font. A selected name is drawn bold and, if that
			// makes it wider than its slot, it is cut with an ellipsis.
			return TextRenderer.MeasureText(name, _normalButtonFont).Width;
		}

		/// <summary>
		/// Zeichen des Steuerelements überlagert.
		/// </summary>
		/// <param name="e">paint-Event-Parameter</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.Clear(_backgroundColor);
			e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

			using (System.Drawing.Image offScreenImage = new Bitmap(e.ClipRectangle.Width, e.ClipRectangle.Height))
			{
				using (System.Drawing.Graphics offScreenGraphics = System.Drawing.Graphics.FromImage(offScreenImage))
				{
					offScreenGraphics.Clear(_backgroundColor);
					offScreenGraphics.TranslateTransform(-e.ClipRectangle.X, -e.ClipRectangle.Y);
					// Each slot is the widest name plus 30 px: four margins of 5 and one padding
					// of 10. Example: a widest name of 70 px gives 100 px slots at x 0, 100 and
					// 200. Height is 44 so the text stays above the bottom line.
					SizeF buttonSize = new SizeF(_maximumWidthPerButton + PaintMargin * 4 + PaintPadding, MaxHeight - 1);
					float buttonPosition = 0;
					using (SolidBrush brush = new SolidBrush(_fontColor))
					{
						foreach (HFlatRadioButton radioButton in _radioButtons)
						{
							bool isButtonSelected = false;
							if (_selectedRadioButton == radioButton)
							{
								isButtonSelected = true;
							}
							Font font = isButtonSelected ? _selectedButtonFont : _normalButtonFont;
							if ((isButtonSelected == true) || ((_itemHover) && (_hoverButton == radioButton)))
							{
								brush.Color = _selectColor;
								using (Pen pen = new Pen(brush, SelectionHeight))
								{
									// The underline runs from slot start + 5 to slot start + 5 +
									// 10 + width + 10, at y 42, drawn with a 5 px pen. For a 70 px
									// name that is x 5 to 95 in the first slot.
									offScreenGraphics.DrawLine(pen, buttonPosition + PaintMargin, MaxHeight - BottomLineHeight - 2, buttonPosition + PaintMargin + PaintPadding + _maximumWidthPerButton + PaintPadding, MaxHeight - BottomLineHeight - 2);
								}
							}
							else
							{
								brush.Color = _fontColor;
							}
							RectangleF paintingRectangle = new RectangleF(new PointF(buttonPosition, 0), buttonSize);
							StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
							sf.Trimming = StringTrimming.EllipsisCharacter;
							sf.LineAlignment = StringAlignment.Center;
							sf.Alignment = StringAlignment.Center;
							offScreenGraphics.DrawString(radioButton.Name, font, brush, paintingRectangle, sf);
							using (Pen pen = new Pen(_bottomLineColor, BottomLineHeight))
							{
								// The grey bottom line at y 44 spans the full control width; it is
								// drawn again for each button.
								offScreenGraphics.DrawLine(pen, 1, MaxHeight - BottomLineHeight, Width - BottomLineHeight, MaxHeight - BottomLineHeight);
							}
							buttonPosition += buttonSize.Width;
						}
					}
					e.Graphics.DrawImage(offScreenImage, e.ClipRectangle.Location);
				}
			}
		}

		/// <summary>
		/// Methode wird aufgerufen wenn der Mausklick-Ereignis ausgelöst wird. Prüft die Buttonbreite und bestimmt so
		/// welcher Button ausgewählt wurde.
		/// </summary>
		/// <param name="sender">Sender des Event.</param>
		/// <param name="e">Weitere Informationen.</param>
		private void HFlatRadioGroup_MouseClick(object sender, MouseEventArgs e)
		{
			float buttonWidth = _maximumWidthPerButton + PaintMargin * 4 + PaintPadding;
			// Truncation maps X to a slot index: X 250 with 100 px slots gives index 2. Clicks to
			// the right of the last slot are ignored and raise nothing.
			int buttonCouter = (int)(e.X / buttonWidth);
			if (buttonCouter < _radioButtons.Count)
			{
				_selectedRadioButton = _radioButtons[buttonCouter];
				Invalidate();
				// ItemClicked is raised on every click, including when the slot was already
				// selected.
				if (ItemClicked != null)
				{
					ItemClicked(this, new HFlatRadioButtonEventArgs(_selectedRadioButton));
				}
			}
		}

		/// <summary>
		/// Methode wird aufgerufen wenn der Mausbewegungs-Ereignis ausgelöst wird. Prüft die Buttonbreite und bestimmt so
		/// welcher Button gehovered ist.
		/// </summary>
		/// <param name="sender">Sender des Event.</param>
		/// <param name="e">Weitere Informationen.</param>
		private void HFlatRadioGroup_MouseMove(object sender, MouseEventArgs e)
		{
			float buttonWidth = _maximumWidthPerButton + PaintMargin * 4 + PaintPadding;
			int buttonCouter = (int)(e.X / buttonWidth);
			// Every move inside a slot repaints, even when the hovered slot is unchanged.
			if (buttonCouter < _radioButtons.Count)
			{
				_itemHover = true;
				_hoverButton = _radioButtons[buttonCouter];
				Invalidate();

			}
			else if (_itemHover)
			{
				_itemHover = false;
				_hoverButton = null;
				Invalidate();
			}
		}

		/// <summary>
		/// Methode wird aufgerufen wenn die Maus das Fenster verlässt. Setzt die Hover Einstellungen auf die "Normalen" Werte.
		/// </summary>
		/// <param name="sender">Sender des Event.</param>
		/// <param name="e">Weitere Informationen.</param>
		private void HFlatRadioGroup_MouseLeave(object sender, EventArgs e)
		{
			if (_itemHover)
			{
				_itemHover = false;
				_hoverButton = null;
				Invalidate();
			}
		}

		/// <summary>
		/// Methode wird aufgerufen wenn die Größe des Fensters geändert wird.
		/// </summary>
		/// <param name="sender">Sender des Event.</param>
		/// <param name="e">Weitere Informationen.</param>
		private void HFlatRadioGroup_Resize(object sender, EventArgs e)
		{
			// A resize triggers a repaint because the bottom line's length depends on Width.
			Invalidate();
		}

		/// <summary>
		/// Methode zum Aufräumen.
		/// </summary>
		/// <param name="disposing">Aufräumen s/n?</param>
		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Margin = new Padding(0);
			MaximumSize = new Size(0, MaxHeight);
			MinimumSize = new Size(100, MaxHeight);
			Name = "HFlatRadioGroup";
			Size = new Size(100, MaxHeight);
			MouseClick += HFlatRadioGroup_MouseClick;
			MouseLeave += HFlatRadioGroup_MouseLeave;
			MouseMove += HFlatRadioGroup_MouseMove;
			Resize += HFlatRadioGroup_Resize;
			ResumeLayout(false);
		}

		#endregion Component Designer generated code
	}
}
