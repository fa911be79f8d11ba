/*
 * Builds a device-specific parameter view from the parameter arrangement read from an XML lookup
 * table for the device. The arrangement's categories become caption containers: the patient
 * container is docked in a top panel, and two more sit left and right of a vertical splitter below
 * it. Heights stay consistent through three steps that run together: refreshing the containers,
 * redrawing the splitter under the patient panel, and sizing the scroll panel's content. Folding
 * the patient container, resizing the view and a language change in application settings each
 * rerun the steps that depend on them. Delete drops the static settings subscription.
 */
using System;
using System.Windows.Forms;
using ExchangeData;
using ExchangeData.Enums;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using DorneMex.LayoutControls.QuatenoScrollBar;
using DorneMex.LayoutControls.Wrapper;
using TaldaLix.Translation;
using easySET.LookupTablesXml;


namespace easySET.Views.ParameterViews
{
    public sealed class CaratFaceLiftParameterView : BaseParameterView
    {
        #region Private Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The per-device arrangement whose categories DesignParameterView turns into containers.
        /// </summary>
        private ParameterArrangement _parameterArrangement;
        private VerticalSplitter _verticalSplitter1;
        private Panel _pnlPatient;
        private HScrollPanel _hvScrollPanel1;
        private Panel _pnlScrollContent;
        /// <summary>
        /// Passed to every caption container and set to null by Delete.
        /// </summary>
        private DomainModel.IDomainModel _deviceModel;

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The patient panel and the splitter live inside the scroll content panel, which sits
        /// beside the scroll panel in this view, and both Resize handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlPatient = new Panel();
            _pnlScrollContent = new Panel();
            _verticalSplitter1 = new VerticalSplitter();
            _hvScrollPanel1 = new HScrollPanel();
            _pnlScrollContent.SuspendLayout();
            SuspendLayout();
            // 
            // _pnlPatient
            // 
            _pnlPatient.Dock = DockStyle.Top;
            _pnlPatient.Location = new System.Drawing.Point(0, 0);
            _pnlPatient.Name = "_pnlPatient";
            _pnlPatient.Padding = new Padding(0, 0, 0, 5);
            _pnlPatient.Size = new System.Drawing.Size(264, 130);
            _pnlPatient.TabIndex = 1;
            // 
            // _pnlScrollContent
            // 
            _pnlScrollContent.Controls.Add(_verticalSplitter1);
            _pnlScrollContent.Controls.Add(_pnlPatient);
            _pnlScrollContent.Location = new System.Drawing.Point(7, 15);
            _pnlScrollContent.Name = "_pnlScrollContent";
            _pnlScrollContent.Size = new System.Drawing.Size(264, 326);
            _pnlScrollContent.TabIndex = 3;
            _pnlScrollContent.Resize += _pnlScrollContent_Resize;
            // 
            // _verticalSplitter1
            // 
            _verticalSplitter1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _verticalSplitter1.BackColor = System.Drawing.Color.Transparent;
            _verticalSplitter1.LeftContent = null;
            _verticalSplitter1.Location = new System.Drawing.Point(3, 169);
            _verticalSplitter1.MinimumSize = new System.Drawing.Size(5, 0);
            _verticalSplitter1.Name = "_verticalSplitter1";
            _verticalSplitter1.RightContent = null;
            _verticalSplitter1.Size = new System.Drawing.Size(258, 124);
            _verticalSplitter1.TabIndex = 0;
            // 
            // _hvScrollPanel1
            // 
            _hvScrollPanel1.Location = new System.Drawing.Point(296, 86);
            _hvScrollPanel1.Margin = new Padding(0);
            _hvScrollPanel1.Name = "_hvScrollPanel1";
            _hvScrollPanel1.ScrollContentHeight = 130;
            _hvScrollPanel1.ScrollingActive = true;
            _hvScrollPanel1.ScrollVPosition = 0;
            _hvScrollPanel1.Size = new System.Drawing.Size(169, 104);
            _hvScrollPanel1.SmallVChange = 10;
            _hvScrollPanel1.TabIndex = 2;
            // 
            // CaratFaceLiftParameterView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(_pnlScrollContent);
            Controls.Add(_hvScrollPanel1);
            Name = "CaratFaceLiftParameterView";
            Padding = new Padding(4, 0, 4, 3);
            Size = new System.Drawing.Size(469, 347);
            Resize += CaratFaceLiftParameterView_Resize;
            _pnlScrollContent.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
       
        #region Constructors

        public CaratFaceLiftParameterView(DomainModel.IDomainModel curDomainModel, DorneMex.LayoutControls.QuatenoRibbon.HRibbonPage ribbonPage)
        {
            InitializeComponent();
            // Docked to fill after designer setup, so the content panel follows the view's size.
            _pnlScrollContent.Dock = DockStyle.Fill;

            // The model and arrangement must be set before DesignParameterView, which reads both,
            // and the listener is registered only once the layout exists.
            _deviceModel = curDomainModel;
            _parameterArrangement = XmlLookupTableInOut.ReadDeviceSpecificParameterArrangement(curDomainModel.DeviceIdentity);

            DesignParameterView();
            RegisterListener();
        }

        #endregion

        #region Public methods

        private void DeRegisterListener()
        {
            // Settings.Default is static, so without this unsubscription it keeps a reference to
            // this view and keeps calling its handler.
            Properties.Settings.Default.PropertyChanged -= On_Settings_PropertyChanged;
        }

        private void RegisterListener()
        {
            Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
        }

        #endregion

        #region Protected methods

        protected override void DesignParameterView()
        {
            // Categories with other ids are ignored, and a repeated id replaces the earlier
            // container in the same place.
            foreach (var parameterCategory in _parameterArrangement.ParameterCategories)
            {
                var category = parameterCategory.Id;
                switch (category)
                {
                    case ParameterCategoryName.ParameterSets:
                        var captionContainerModus = new ParameterViewLayoutControls.ParameterCaptionContainer(parameterCategory, _deviceModel)
                        {
                            CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientModes),
                            CaptionImage = Properties.Resources.Modus,
                            CanCollapse = false
                        };
                        _verticalSplitter1.LeftContent = captionContainerModus;
                        break;
                    case ParameterCategoryName.ParameterComfort:
                        var captionContainerOther = new ParameterViewLayoutControls.ParameterCaptionContainer(parameterCategory, _deviceModel)
                        {
                            CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientMisc),
                            CaptionImage = Properties.Resources.Andere_Einstellungen,
                            CanCollapse = false
                        };
                        _verticalSplitter1.RightContent = captionContainerOther;
                        break;
                    case ParameterCategoryName.ParameterPatient:
                        var captionContainerDisposition = new ParameterViewLayoutControls.ParameterCaptionContainer(parameterCategory, _deviceModel)
                        {
                            CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientDisposition),
                            CaptionImage = Properties.Resources.Patient,
                            CanCollapse = true
                        };
                        // Any previous patient container is removed before the new one fills the
                        // panel, with layout suspended meanwhile.
                        _pnlPatient.SuspendLayout();
                        _pnlPatient.Controls.Clear();
                        _pnlPatient.Controls.Add(captionContainerDisposition);
                        captionContainerDisposition.Dock = DockStyle.Fill;
                        _pnlPatient.ResumeLayout();
                        // Only the patient container is collapsible, so only its folding changes
                        // resize the top panel.
                        captionContainerDisposition.FoldingChanged += OnPatientContainerFoldingChanged;

                        break;
                }
            }

            UpdateTranslations();
        }

        public override void RefreshContentAndLayout()
        {
            // Each side is refreshed only if it holds a ParameterCaptionContainer, and either side
            // stays empty when the arrangement lacks that category.
            if (_verticalSplitter1.LeftContent != null)
            {
                var container = _verticalSplitter1.LeftContent as ParameterViewLayoutControls.ParameterCaptionContainer;
                container?.RefreshAllContent();
                container?.RefreshLayout();
            }
            if (_verticalSplitter1.RightContent != null)
            {
                var container = _verticalSplitter1.RightContent as ParameterViewLayoutControls.ParameterCaptionContainer;
                container?.RefreshAllContent();
                container?.RefreshLayout();
            }
            _verticalSplitter1.ResetMinSizes();

            if (_pnlPatient.Controls.Count > 0)
            {
                var container = _pnlPatient.Controls[0] as ParameterViewLayoutControls.ParameterCaptionContainer;
                if (container != null)
                {
                    container.RefreshAllContent();
                    container.RefreshLayout();
                    _pnlPatient.MinimumSize = new System.Drawing.Size(container.MinimumSize.Width,
                       container.Padding.Top); //way too much computed by default
                    // With a container minimum height of 120 and the panel's padding of 0 top and
                    // 5 bottom, the panel becomes 125 high, and width 0 is passed because top
                    // docking sets the width.
                    _pnlPatient.Size = new System.Drawing.Size(0, container.MinimumSize.Height + _pnlPatient.Padding.Bottom + _pnlPatient.Padding.Top);
                }
            }


            // The splitter and the scroll height depend on the new patient panel height, so they
            // run last.
            RedrawSplitter();
            AdjustScrollPanelHeight();
        }


        /// <summary>
        /// Unsubscribes before dropping the model, so settings changes no longer reach this view.
        /// </summary>
        public override void Delete()
        {

            DeRegisterListener();
            _deviceModel = null;
        }

        #endregion

        #region PrivateMethods


        private void On_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
           
            // Only a language change triggers a refresh, and the property name is compared with
            // the enum member's name.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
                RefreshContentAndLayout();
            }
        }

        private void OnPatientContainerFoldingChanged(object sender, FoldingEventArgs e)
        {
            //Methode zum zuverlässigen Ändern der Höhe, ohne Redraw
            var currentHeight = _pnlPatient.Padding.Bottom + _pnlPatient.Padding.Top;
            DrawControl.Suspend(this);
            // The height is the container's reported size plus vertical padding, for example 120 +
            // 0 + 5 = 125; the splitter moves within the suspended section, and the scroll height
            // is adjusted after resuming.
            _pnlPatient.Height = e.ChangedSize.Height + currentHeight;
            RedrawSplitter();
            DrawControl.Resume(this);
            AdjustScrollPanelHeight();
        }

        private void CaratFaceLiftParameterView_Resize(object sender, EventArgs e)
        {
            // Whether scrolling is needed depends on the view height, so each resize checks it
            // again.
            AdjustScrollPanelHeight();
        }

        private void _pnlScrollContent_Resize(object sender, EventArgs e)
        {
            // Keeps the splitter sized to the content panel as that panel resizes.
            RedrawSplitter();
        }

        private void UpdateTranslations()
        {
          // do nothing
        }

        private void AdjustScrollPanelHeight()
        {
            // With the designer sizes, panel 130 + bottom padding 5 + splitter minimum height 0
            // gives 135, and view height 347 minus padding 0 and 3 gives 344, which is above 135,
            // so scrolling is off with content height 344; when the available height is at most
            // fixedHeight, scrolling turns on with fixedHeight as the content height.
            var fixedHeight = _pnlPatient.Height + _pnlPatient.Padding.Bottom + _verticalSplitter1.MinimumSize.Height;
            int scrollHeight = Height - Padding.Top - Padding.Bottom;
            if (scrollHeight > fixedHeight)
            {
                _hvScrollPanel1.ScrollingActive = false;
                _hvScrollPanel1.ScrollContentHeight = scrollHeight;
            }
            else
            {
                _hvScrollPanel1.ScrollingActive = true;
                _hvScrollPanel1.ScrollContentHeight = fixedHeight;
            }
        }

        private void RedrawSplitter()
        {
            int hPad = Padding.Top + Padding.Bottom;
            int wPad = Padding.Left + Padding.Right;
            //Stellt Position und Grösse des Trenners neu dar
             _verticalSplitter1.Redraw(new System.Drawing.Point(0, _pnlPatient.Height),
                                  new System.Drawing.Size(Width - wPad, Height - _pnlPatient.Height - hPad));
        }

        #endregion
    }
}
