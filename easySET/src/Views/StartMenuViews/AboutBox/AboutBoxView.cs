/*
 * Shows the about dialog's version, vendor details and an update link, keeping that link's
 * visibility and text in step with the shared AutoUpdater instance and the application settings.
 * The constructor builds the designer controls, applies theme fonts, attaches the homepage URL to
 * the vendor link, and subscribes to the updater's UpdateAvailable event and to settings changes.
 * Update notifications can arrive on another thread and are moved onto the UI thread before the
 * link is shown or hidden. Clicking the update link passes the form's centre to the updater before
 * it opens its own dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using easySET.Properties;
using easySET.Views.Updater;

namespace easySET.Views.StartMenuViews.AboutBox
{
    public partial class AboutBoxView : Form
    {
        private AutoUpdater _autoUpdater;

        /// <summary>
        /// Screen point at the middle of the form, e.g. Location (100, 50) with size 480x320 gives
        /// (340, 210).
        /// </summary>
        private Point CenterLocation =>
            new Point(Location.X + Width / 2, Location.Y + Height / 2);

        public AboutBoxView()
        {
            // Must run first, since every control touched below is created here.
            InitializeComponent();

            labelVersion.Font = EasySetTheme.SegoeUiRegular10;
            labelCopyright.Font = EasySetTheme.SegoeUiRegular10;
            labelAddress.Font = EasySetTheme.SegoeUiRegular10;
            labelAddressBold.Font = EasySetTheme.SegoeUiSemiBold10;

            _autoUpdater = AutoUpdater.Instance;
            // The URL is stored as link data so the click handler can read it back from the
            // event's Link.
            LinkLabel.Link homepageLink = new LinkLabel.Link {LinkData = "http://www.vendor-site.example/"};
            linkLabelQuateno.Links.Add(homepageLink);

            if (_autoUpdater.InstalledVersion != null)
            {
                labelVersion.Text = _autoUpdater.InstalledVersion.ToString();
            }

            // The event only reports later changes, so the current state is also applied just
            // below.
            _autoUpdater.UpdateAvailable += AutoUpdater_UpdateAvailable;

            linkLabelUpdate.Visible = _autoUpdater.IsUpdateAvailable;
            linkLabelUpdate.Font = EasySetTheme.SegoeUiRegular10;
            linkLabelQuateno.Font = EasySetTheme.SegoeUiRegular10;

            UpdateTranslations();
            labelCopyright.Text = @"Copyright © 2021 " + TaldaLix.Translation.TranslationProvider.GetTranslation(TaldaLix.Translation.TranslationEntryId.AllRightsReserved);
            labelVersion.Text = EasySetVersion.GetFullVersion();
            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
        }

        private void UpdateTranslations()
        {
            linkLabelUpdate.Text = TaldaLix.Translation.TranslationProvider.GetTranslation(TaldaLix.Translation.TranslationEntryId.UpdateAvailable);
        }
        
        private void AutoUpdater_UpdateAvailable(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread, where the check fails and the control is
                // updated.
                Invoke(new MethodInvoker(() =>
                {
                    AutoUpdater_UpdateAvailable(sender, e);
                }));

                return;
            }

            linkLabelUpdate.Visible = _autoUpdater.IsUpdateAvailable;
            linkLabelUpdate.Refresh();
        }

        private void linkLabelQuateno_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e is null ||
                e.Link is null || 
                e.Link.LinkData is null)
            {
                return;
            }

            // Link data that is not a string is ignored.
            var link = e.Link.LinkData as string;

            if (link != null)
            {
                System.Diagnostics.Process.Start(link);
            }
        }

        private void linkLabelUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A hidden link can't open the update dialog.
            if (linkLabelUpdate.Visible == false)
            {
                return;
            }

            // Set before showing so the updater can place its dialog over this form.
            _autoUpdater.ParentCenterLocation = CenterLocation;
            _autoUpdater.ShowUpdateDialog();
        }

        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Compares against the enum member's name, so only a language change re-translates the
            // update link.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
            }
        }
    }
}
