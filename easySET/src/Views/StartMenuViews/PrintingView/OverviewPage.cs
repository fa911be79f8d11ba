/*
 * Draws a zoomable print preview. On each paint it renders into an offscreen bitmap the size of
 * the control, clears it to white and draws a one-pixel frame. It then shrinks that area by the
 * shared Printer's page margins, scaled by ZoomValue, and passes the rectangle and the bitmap's
 * Graphics to the Printer's PaintPreview. Finally it copies the bitmap onto the screen.
 */
using easySET.Printings;
using TaldaLix.AbstractDataTypes;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews.PrintingView
{
	public class OverviewPage : UserControl
	{
		private System.ComponentModel.IContainer components;

		public int ZoomValue
		{
			get
			{
				return _zoomValue;
			}
			set
			{
				_zoomValue = value;
			}
		}
		/// <summary>
		/// Percentage, stored without clamping. OnPaint divides it by 100 to get the scale, so 0
		/// drops the margins entirely.
		/// </summary>
		private int _zoomValue = 100;

		public OverviewPage()
		{
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (var bitmap = new Bitmap(Width, Height))
			{
				using (var g = Graphics.FromImage(bitmap))
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.Clear(Color.White);

					// Rahmen mit schwarzer Linie
					using (Pen whitePen = new Pen(Color.Black, 1))
					{
						g.DrawLine(whitePen, new PointF(g.VisibleClipBounds.Left, g.VisibleClipBounds.Top), new PointF(g.VisibleClipBounds.Right, g.VisibleClipBounds.Top));
						g.DrawLine(whitePen, new PointF(g.VisibleClipBounds.Left, g.VisibleClipBounds.Top), new PointF(g.VisibleClipBounds.Left, g.VisibleClipBounds.Bottom));
						// The bottom and right lines use Bottom - 1 and Right - 1 because the clip
						// bounds end one pixel past the last drawable row and column.
						g.DrawLine(whitePen, new PointF(g.VisibleClipBounds.Left, g.VisibleClipBounds.Bottom - 1), new PointF(g.VisibleClipBounds.Right, g.VisibleClipBounds.Bottom - 1));
						g.DrawLine(whitePen, new PointF(g.VisibleClipBounds.Right - 1, g.VisibleClipBounds.Top), new PointF(g.VisibleClipBounds.Right - 1, g.VisibleClipBounds.Bottom));
					}

					var scale = ZoomValue / 100f;
					var previewMargins = BaseSingleton<Printer>.Instance.PageMargins;
					// Each side is inset by its margin times scale. Example: a 400-wide control
					// with Left and Right margins of 20 at zoom 50 gives scale 0.5, X = 10 and
					// width 400 - 10 - 0 - 10 = 380.
					var cropPage = new RectangleF(g.VisibleClipBounds.Left + previewMargins.Left * scale,
						g.VisibleClipBounds.Top + previewMargins.Top * scale,
						g.VisibleClipBounds.Right - previewMargins.Right * scale - g.VisibleClipBounds.Left - previewMargins.Left * scale,
						g.VisibleClipBounds.Bottom - previewMargins.Bottom * scale - g.VisibleClipBounds.Top - previewMargins.Top * scale);

					// When this check is true only the white page and its frame are drawn.
					if (!InDesignMode())
					{
						BaseSingleton<Printer>.Instance.PaintPreview(cropPage, g, ZoomValue / 100f);
					}
				}

				e.Graphics.DrawImage(bitmap, new Point(0, 0));
			}
		}

		static bool InDesignMode()
		{
			try
			{
				// Any exception while reading the process name is swallowed as false, so the
				// preview still paints.
				return Process.GetCurrentProcess().ProcessName == "devenv";
			}
			catch
			{
				return false;
			}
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
			this.SuspendLayout();
			// 
			// OverviewPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "OverviewPage";
			this.ResumeLayout(false);
		}
	}
}
