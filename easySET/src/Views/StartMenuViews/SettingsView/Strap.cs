/*
 * Draws a settings header: a fixed left image plus a repeated tile across the rest of the width,
 * with the `Text` value drawn on top in `TextColor`. Painting goes through an off-screen bitmap
 * that is then copied onto the control. `PreferredWidth` measures the text so a container can size
 * the header to fit it.
 */
using easySET.Facilities;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews.SettingsView
{
	public class Strap : UserControl
	{
		#region Fields
		private IContainer components;
		#endregion Fields

		#region Properties
		[Description("Die Optionsbezeichnung."), Category("Appearance"), DefaultValue(false), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text { get; set; }

		[Description("Die Textfarbe."), Category("Appearance"), DefaultValue(false), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public Color TextColor { get; set; }

		/// <summary>
		/// Measured text width plus 20. Since the text is drawn starting at x = 15, this leaves
		/// about 5 pixels to its right.
		/// </summary>
		public int PreferredWidth
		{
			get
			{
				int width;

				using (var p = CreateGraphics())
				{
					width = p.MeasureString(this.Text, this.Font).ToSize().Width;
				}

				return width + 20;
			}
		}
		#endregion Properties

		#region Methods
		#region Constructors
		public Strap() : base()
		{
			InitializeComponent();

			InitializeDesign();
		}
		#endregion Constructors
		private void InitializeDesign()
		{
			// Overrides the designer font with the theme font each time an instance is created.
			Font = EasySetTheme.SegoeUiSemiBold10;
			TextColor = EasySetTheme.DarkGrey;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			#region Construct Bitmap
			using (var bmp = new Bitmap(Width, Height))
			{
				using (var gfx = Graphics.FromImage(bmp))
				{
					gfx.SmoothingMode = SmoothingMode.HighQuality;

					#region Construct background with strap to the left
					gfx.Clear(Color.FromArgb(242, 242, 242));
					gfx.DrawImage(Properties.Resources.lasche, 0, 0, Properties.Resources.lasche.Width, Properties.Resources.lasche.Height);

					// Tiles start right after the left image and step by the tile width while the
					// offset stays within `Width` minus the left image's width. So the last tile
					// can extend past the right edge, where the bitmap bounds clip it.
					for (int i = 0; i <= Width - Properties.Resources.lasche.Width; i += Properties.Resources.lascheTile.Width)
					{
						gfx.DrawImage(Properties.Resources.lascheTile, (Properties.Resources.lasche.Width + i), 0, Properties.Resources.lascheTile.Width, Properties.Resources.lascheTile.Height);
					}
					#endregion

					using (var pen = new Pen(TextColor))
					{
						// The pen only supplies a brush in `TextColor`; the text is drawn 15
						// pixels from the left and 10 from the top.
						gfx.DrawString(Text, Font, pen.Brush, 15, 10);
					}
				}

				e.Graphics.DrawImage(bmp, new Point(0, 0));
			}
			#endregion
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();

			// Strap
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.FromArgb(242, 242, 242);
			BackgroundImageLayout = ImageLayout.None;
			DoubleBuffered = true;
			Margin = new Padding(0);
			Name = "Strap";
			Size = new Size(274, 44);
			ResumeLayout(false);
		}
		#endregion Methods
	}
}
