using System;
using System.Windows.Forms;
using DomainModel;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using DorneMex.LayoutControls.QuatenoRibbon;
using DorneMex.LayoutControls.QuatenoScrollBar;
using DorneMex.LayoutControls.Wrapper;
using TaldaLix.Translation;
using easySET.LookupTablesXml;
using easySET.Views.ParameterViews.ParameterViewLayoutControls;

namespace easySET.Views.ParameterViews
{
    /// <summary>
    /// The layout that CaratFaceLiftParameterView shows, shared by the device groups with
    /// parameter sets: patient settings docked at the top, the therapy sets left and the other
    /// settings right of the splitter below. Patient parameters are taken from the patient model
    /// when one is given, all others from the device model.
    /// </summary>
    public abstract class SplitParameterView : BaseParameterView
    {
        #region Private Fields

        private System.ComponentModel.IContainer components;
        private readonly ParameterArrangement _parameterArrangement;
        private VerticalSplitter _verticalSplitter1;
        private Panel _pnlPatient;
        private HScrollPanel _hvScrollPanel1;
        private Panel _pnlScrollContent;
        private IDomainModel _deviceModel;
        private IDomainModel _patientModel;
        private readonly HRibbonPage _ribbonPage;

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
            // SplitParameterView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(_pnlScrollContent);
            Controls.Add(_hvScrollPanel1);
            Name = "SplitParameterView";
            Padding = new Padding(4, 0, 4, 3);
            Size = new System.Drawing.Size(469, 347);
            Resize += SplitParameterView_Resize;
            _pnlScrollContent.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Constructors

        protected SplitParameterView(IDomainModel curDomainModel, IDomainModel curPatientModel, HRibbonPage ribbonPage)
        {
            InitializeComponent();
            _pnlScrollContent.Dock = DockStyle.Fill;

            _deviceModel = curDomainModel;
            _patientModel = curPatientModel;
            _ribbonPage = ribbonPage;
            _parameterArrangement = XmlLookupTableInOut.ReadDeviceSpecificParameterArrangement(curDomainModel.DeviceIdentity);

            DesignParameterView();
            Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
        }

        #endregion

        #region Protected methods

        protected override void DesignParameterView()
        {
            foreach (var parameterCategory in _parameterArrangement.ParameterCategories)
            {
                switch (parameterCategory.Id)
                {
                    case ParameterCategoryName.ParameterSets:
                    case ParameterCategoryName.ActiveTherapyParameterSet:
                    case ParameterCategoryName.AllTherapyParameterSets:
                        _verticalSplitter1.LeftContent = new ParameterCaptionContainer(parameterCategory, _deviceModel)
                        {
                            CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientModes),
                            CaptionImage = Properties.Resources.Modus,
                            CanCollapse = false
                        };
                        break;
                    case ParameterCategoryName.ParameterComfort:
                    case ParameterCategoryName.ParameterService:
                    case ParameterCategoryName.OtherParameter:
                        _verticalSplitter1.RightContent = new ParameterCaptionContainer(parameterCategory, _deviceModel)
                        {
                            CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientMisc),
                            CaptionImage = Properties.Resources.Andere_Einstellungen,
                            CanCollapse = false
                        };
                        break;
                    case ParameterCategoryName.ParameterPatient:
                        var captionContainerPatient = new ParameterCaptionContainer(parameterCategory, _patientModel ?? _deviceModel)
                        {
                            CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientDisposition),
                            CaptionImage = Properties.Resources.Patient,
                            CanCollapse = true
                        };
                        _pnlPatient.SuspendLayout();
                        _pnlPatient.Controls.Clear();
                        _pnlPatient.Controls.Add(captionContainerPatient);
                        captionContainerPatient.Dock = DockStyle.Fill;
                        _pnlPatient.ResumeLayout();
                        captionContainerPatient.FoldingChanged += OnPatientContainerFoldingChanged;
                        break;
                }
            }

            // Without patient parameters the sets take the whole height.
            if (_pnlPatient.Controls.Count == 0)
            {
                _pnlPatient.Height = 0;
            }
        }

        public override void RefreshContentAndLayout()
        {
            (_verticalSplitter1.LeftContent as ParameterCaptionContainer)?.RefreshAllContent();
            (_verticalSplitter1.RightContent as ParameterCaptionContainer)?.RefreshAllContent();
            _verticalSplitter1.ResetMinSizes();

            if (_pnlPatient.Controls.Count > 0 && _pnlPatient.Controls[0] is ParameterCaptionContainer container)
            {
                container.RefreshAllContent();
                _pnlPatient.MinimumSize = new System.Drawing.Size(container.MinimumSize.Width, container.Padding.Top);
                _pnlPatient.Size = new System.Drawing.Size(0, container.MinimumSize.Height + _pnlPatient.Padding.Bottom + _pnlPatient.Padding.Top);
            }

            RedrawSplitter();
            AdjustScrollPanelHeight();
        }

        public override void Delete()
        {
            Properties.Settings.Default.PropertyChanged -= On_Settings_PropertyChanged;
            _deviceModel = null;
            _patientModel = null;
        }

        #endregion

        #region PrivateMethods

        private void On_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                if (_verticalSplitter1.LeftContent is ParameterCaptionContainer left)
                {
                    left.CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientModes);
                }
                if (_verticalSplitter1.RightContent is ParameterCaptionContainer right)
                {
                    right.CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientMisc);
                }
                if (_pnlPatient.Controls.Count > 0 && _pnlPatient.Controls[0] is ParameterCaptionContainer patient)
                {
                    patient.CaptionName = TranslationProvider.GetTranslation(TranslationEntryId.PatientDisposition);
                }
                RefreshContentAndLayout();
            }
        }

        private void OnPatientContainerFoldingChanged(object sender, FoldingEventArgs e)
        {
            var currentHeight = _pnlPatient.Padding.Bottom + _pnlPatient.Padding.Top;
            DrawControl.Suspend(this);
            _pnlPatient.Height = e.ChangedSize.Height + currentHeight;
            RedrawSplitter();
            DrawControl.Resume(this);
            AdjustScrollPanelHeight();
        }

        private void SplitParameterView_Resize(object sender, EventArgs e)
        {
            AdjustScrollPanelHeight();
        }

        private void _pnlScrollContent_Resize(object sender, EventArgs e)
        {
            RedrawSplitter();
        }

        private void AdjustScrollPanelHeight()
        {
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
            _verticalSplitter1.Redraw(new System.Drawing.Point(0, _pnlPatient.Height),
                                 new System.Drawing.Size(Width - wPad, Height - _pnlPatient.Height - hPad));
        }

        #endregion
    }
}
