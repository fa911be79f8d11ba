using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.Wrapper
{
    /// <summary>
    /// Stops and restarts the drawing of a control, so that several size and position changes
    /// appear in one repaint. Resume redraws the control with its children.
    /// </summary>
    public static class DrawControl
    {
        private const int WmSetRedraw = 0x000B;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void Suspend(Control control)
        {
            SetRedraw(control, false);
        }

        public static void Resume(Control control)
        {
            SetRedraw(control, true);
            control.Refresh();
        }

        /// <summary>
        /// Where user32 is missing (Mono), the layout is suspended instead.
        /// </summary>
        private static void SetRedraw(Control control, bool redraw)
        {
            try
            {
                SendMessage(control.Handle, WmSetRedraw, redraw ? new IntPtr(1) : IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                if (redraw)
                {
                    control.ResumeLayout(true);
                }
                else
                {
                    control.SuspendLayout();
                }
            }
        }
    }
}
