using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorneMex.QuatenoForm
{
    /// <summary>
    /// Gives ParentForm the Quateno frame: whenever Windows paints or (de)activates the form's
    /// non-client area, an orange line is drawn along the bottom of its caption, in the accent
    /// colour of the popups. Setting ParentForm to null gives the form its plain frame back.
    /// Where the frame is not drawn by Windows (Mono), the form keeps the frame of its window
    /// manager.
    /// </summary>
    public class SkinningManager : Component
    {
        private const int AccentLineHeight = 3;
        private static readonly Color AccentColor = Color.FromArgb(233, 93, 15);

        private Form _parentForm;
        private FrameWindow _frameWindow;

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        public Form ParentForm
        {
            get { return _parentForm; }
            set
            {
                if (_parentForm != null)
                {
                    _parentForm.HandleCreated -= On_ParentForm_HandleCreated;
                    _parentForm.HandleDestroyed -= On_ParentForm_HandleDestroyed;
                    _frameWindow?.ReleaseHandle();
                    _frameWindow = null;
                }

                _parentForm = value;
                // Only Windows lets a form's frame be painted through its window messages.
                if (_parentForm == null || Environment.OSVersion.Platform != PlatformID.Win32NT)
                    return;

                _parentForm.HandleCreated += On_ParentForm_HandleCreated;
                _parentForm.HandleDestroyed += On_ParentForm_HandleDestroyed;
                if (_parentForm.IsHandleCreated)
                    On_ParentForm_HandleCreated(_parentForm, EventArgs.Empty);
            }
        }

        private void On_ParentForm_HandleCreated(object sender, EventArgs e)
        {
            _frameWindow = new FrameWindow(this);
            _frameWindow.AssignHandle(_parentForm.Handle);
        }

        private void On_ParentForm_HandleDestroyed(object sender, EventArgs e)
        {
            _frameWindow?.ReleaseHandle();
            _frameWindow = null;
        }

        private void PaintFrame()
        {
            if (_parentForm.FormBorderStyle == FormBorderStyle.None)
                return;
            var hDc = GetWindowDC(_parentForm.Handle);
            try
            {
                using (var graphics = Graphics.FromHdc(hDc))
                using (var accentBrush = new SolidBrush(AccentColor))
                {
                    // The client area starts right below the caption.
                    var clientTop = _parentForm.PointToScreen(Point.Empty).Y - _parentForm.Top;
                    graphics.FillRectangle(accentBrush, 0, clientTop - AccentLineHeight, _parentForm.Width, AccentLineHeight);
                }
            }
            finally
            {
                ReleaseDC(_parentForm.Handle, hDc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ParentForm = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lets the form's window procedure run first and then paints over its frame.
        /// </summary>
        private sealed class FrameWindow : NativeWindow
        {
            private readonly SkinningManager _skinningManager;

            public FrameWindow(SkinningManager skinningManager)
            {
                _skinningManager = skinningManager;
            }

            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                if (m.Msg == (int)Win32Messages.NCPAINT || m.Msg == (int)Win32Messages.NCACTIVATE)
                    _skinningManager.PaintFrame();
            }
        }
    }
}
