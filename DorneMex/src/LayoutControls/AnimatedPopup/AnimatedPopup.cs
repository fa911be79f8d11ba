using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.AnimatedPopup
{
    /// <summary>
    /// Drop-down that hosts one control below its owner. With an animation set, opening grows
    /// the drop-down from no height to the height set by the caller and closing shrinks it
    /// before it is closed; the hosted control keeps its full size and is revealed step by step.
    /// </summary>
    public class AnimatedPopup : ToolStripDropDown
    {
        private const int AnimationSteps = 10;
        private const int AnimationInterval = 15;

        private readonly ToolStripControlHost _host;
        private readonly Timer _animationTimer;
        private Control _owner;
        private int _targetHeight;
        private bool _hiding;

        public PopupAnimations ShowingAnimation { get; set; }
        public PopupAnimations HidingAnimation { get; set; }

        public AnimatedPopup(Control content)
        {
            AutoSize = false;
            DoubleBuffered = true;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            _host = new ToolStripControlHost(content)
            {
                AutoSize = false,
                Margin = Padding.Empty,
                Padding = Padding.Empty
            };
            Items.Add(_host);
            _animationTimer = new Timer {Interval = AnimationInterval};
            _animationTimer.Tick += On_AnimationTimerTick;
        }

        /// <summary>
        /// Opens the popup with its top left corner at the owner's bottom left corner.
        /// </summary>
        public void Show(Control owner)
        {
            _owner = owner;
            _animationTimer.Stop();
            _hiding = false;
            _targetHeight = Height;
            if (ShowingAnimation != PopupAnimations.None)
            {
                // Started first, so the hosted control keeps its full size while the height grows.
                _animationTimer.Start();
                Height = Math.Max(1, _targetHeight / AnimationSteps);
            }
            Show(owner, new Point(0, owner.Height));
        }

        /// <summary>
        /// Closes the popup; with a hiding animation the height first shrinks to nothing.
        /// </summary>
        public new void Close()
        {
            if (HidingAnimation == PopupAnimations.None || !Visible)
            {
                _animationTimer.Stop();
                base.Close();
                return;
            }

            if (!_animationTimer.Enabled)
                _targetHeight = Height;
            _hiding = true;
            _animationTimer.Start();
        }

        /// <summary>
        /// The hosted control follows the size the caller sets, but not the animated heights.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_host != null && !_animationTimer.Enabled)
                _host.Size = new Size(Width - Padding.Horizontal, Height - Padding.Vertical);
        }

        /// <summary>
        /// The hosted control takes the keys and the mouse wheel while the popup is open.
        /// </summary>
        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            _host.Control.Focus();
        }

        /// <summary>
        /// Mono hands every key of an open drop-down to the drop-down first; all but Escape (close)
        /// go on to the hosted control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return keyData == Keys.Escape && base.ProcessDialogKey(keyData);
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            // A close from outside (click elsewhere) ends a running animation at the full height.
            if (_animationTimer.Enabled)
            {
                _animationTimer.Stop();
                Height = _targetHeight;
            }
            // Under Mono a drop-down closed by Close still takes the keys (only Escape or a click outside
            // release them) and the hidden hosted control keeps the focus: both go back to the owner.
            ProcessDialogKey(Keys.Escape);
            if (_host.Control.ContainsFocus)
                _owner.Focus();
            base.OnClosed(e);
        }

        private void On_AnimationTimerTick(object sender, EventArgs e)
        {
            var step = Math.Max(1, _targetHeight / AnimationSteps);
            if (_hiding)
            {
                if (Height - step > 0)
                {
                    Height -= step;
                    return;
                }
                _animationTimer.Stop();
                _hiding = false;
                base.Close();
                Height = _targetHeight;
                return;
            }

            if (Height + step < _targetHeight)
            {
                Height += step;
                return;
            }
            _animationTimer.Stop();
            Height = _targetHeight;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _animationTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
