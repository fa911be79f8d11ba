/*
 * A borderless, centred form shows a logo filling it and a version line below. A timer owned by
 * the form's component container closes it ShowTimeInMs after it is first shown, and a click on
 * the logo or label closes it at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using easySET.Properties;

namespace easySET.Views
{
    /// <summary>
    /// Start screen shown modally over the main window once it is shown: the program logo and
    /// its version. It closes itself after ShowTimeInMs, or earlier on a click.
    /// </summary>
    public class MainSplashView : Form
    {
        /// <summary>
        /// 2500 ms, so the form closes two and a half seconds after it appears.
        /// </summary>
        private const int ShowTimeInMs = 2500;

        public MainSplashView()
        {
            InitializeComponent();

            _labelVersion.Font = EasySetTheme.SegoeUiRegular10;
            _labelVersion.ForeColor = EasySetTheme.DarkGrey;
            _labelVersion.Text = "easySET " + EasySetVersion.GetFullVersion();

            _closeTimer.Interval = ShowTimeInMs;
            _closeTimer.Tick += On_CloseTimer_Tick;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The time runs from the moment the splash is visible.
            _closeTimer.Start();
        }

        private void On_CloseTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a second tick from calling Close again.
            _closeTimer.Stop();
            Close();
        }

        private void On_Splash_Click(object sender, EventArgs e)
        {
            // The timer is stopped so it cannot tick after the click has closed the form.
            _closeTimer.Stop();
            Close();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the close timer, so the timer is disposed here too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private PictureBox _pictureBoxLogo;
        private Label _labelVersion;
        private Timer _closeTimer;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _pictureBoxLogo = new PictureBox();
            _labelVersion = new Label();
            _closeTimer = new Timer(components);
            ((System.ComponentModel.ISupportInitialize)_pictureBoxLogo).BeginInit();
            SuspendLayout();
            // 
            // _pictureBoxLogo
            // 
            _pictureBoxLogo.Dock = DockStyle.Fill;
            _pictureBoxLogo.Image = Resources.Logo_Quateno_650px;
            _pictureBoxLogo.Name = "_pictureBoxLogo";
            _pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            _pictureBoxLogo.TabStop = false;
            _pictureBoxLogo.Click += On_Splash_Click;
            // 
            // _labelVersion
            // 
            _labelVersion.Dock = DockStyle.Bottom;
            _labelVersion.Height = 30;
            _labelVersion.Name = "_labelVersion";
            _labelVersion.TextAlign = ContentAlignment.MiddleCenter;
            _labelVersion.Click += On_Splash_Click;
            // 
            // MainSplashView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(253, 253, 253);
            ClientSize = new Size(700, 300);
            Controls.Add(_pictureBoxLogo);
            Controls.Add(_labelVersion);
            FormBorderStyle = FormBorderStyle.None;
            Name = "MainSplashView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)_pictureBoxLogo).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
