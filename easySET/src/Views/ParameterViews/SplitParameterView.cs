/*
 * Builds a parameter view from the device's parameter arrangement: each category goes to the left
 * or right side of a vertical splitter or into a collapsible panel docked above it, and preset
 * load and save buttons are added to a ribbon page. The constructor creates the buttons before
 * DesignParameterView, because UpdateTranslations, called at its end, writes their texts. A
 * language change in the application settings redoes the captions and the layout; Delete removes
 * that subscription and drops both models.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DomainModel;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoRibbon;
using TaldaLix.Translation;
using easySET.LookupTablesXml;
using easySET.Views.RibbonControls;
using easySET.Views.ParameterViews.ParameterViewLayoutControls;

namespace easySET.Views.ParameterViews
{
    /// <summary>
    /// The layout of CaratFaceLiftParameterView for the device groups with therapy sets: patient
    /// settings docked at the top, the therapy sets left and the other settings right of the
    /// splitter below. Patient parameters are taken from the patient model when one is given,
    /// all others from the device model. The ribbon page gets the buttons that load and save the
    /// device model's parameter presets.
    /// </summary>
    public abstract class SplitParameterView : BaseParameterView
    {
        /// <summary>
        /// Holds the therapy sets on the left and the other settings on the right.
        /// </summary>
        private readonly VerticalSplitter _verticalSplitter1 = new VerticalSplitter { Dock = DockStyle.Fill, MinimumSize = new System.Drawing.Size(5, 0) };
        /// <summary>
        /// Starts with zero height; folding and layout refreshes set it. The 5 pixel bottom padding
        /// is added into each height set here.
        /// </summary>
        private readonly Panel _pnlPatient = new Panel { Dock = DockStyle.Top, Height = 0, Padding = new Padding(0, 0, 0, 5) };
        /// <summary>
        /// Read once in the constructor from the device model's identity; it decides which
        /// containers are built.
        /// </summary>
        private readonly ParameterArrangement _parameterArrangement;
        private IDomainModel _deviceModel;
        /// <summary>
        /// May be null; patient parameters then come from the device model.
        /// </summary>
        private IDomainModel _patientModel;
        private readonly RibbonButtonGroup _ribbonPresetButtonGroup = new RibbonButtonGroup();
        private RibbonButton _ribbonLoadPresetButton;
        private RibbonButton _ribbonSavePresetButton;

        protected SplitParameterView(IDomainModel curDomainModel, IDomainModel curPatientModel, HRibbonPage ribbonPage)
        {
            Padding = new Padding(4, 0, 4, 3);
            // The fill splitter is added before the top panel, so WinForms docks the patient panel
            // first and the splitter takes the remaining space.
            Controls.Add(_verticalSplitter1);
            Controls.Add(_pnlPatient);

            _deviceModel = curDomainModel;
            _patientModel = curPatientModel;
            // curDomainModel is dereferenced here, so it must not be null.
            _parameterArrangement = XmlLookupTableInOut.ReadDeviceSpecificParameterArrangement(curDomainModel.DeviceIdentity);

            // Must run before DesignParameterView, whose UpdateTranslations writes the button
            // texts.
            AddPresetButtons(ribbonPage);
            DesignParameterView();
            // Settings.Default is static and keeps this view reachable until Delete unsubscribes.
            Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
        }

        /// <summary>
        /// The strips are docked at the top in reverse order of adding: load stands above save.
        /// </summary>
        private void AddPresetButtons(HRibbonPage ribbonPage)
        {
            _ribbonSavePresetButton = CreateNewPresetButton(Properties.Resources.save_normal, Properties.Resources.save_inactive, Properties.Resources.save_pressed, Properties.Resources.save_mouseover);
            _ribbonSavePresetButton.ButtonClick += On_RibbonButton_SavePresetClicked;
            _ribbonPresetButtonGroup.AddRibbonButtonColOne(_ribbonSavePresetButton);

            _ribbonLoadPresetButton = CreateNewPresetButton(Properties.Resources.open_normal, Properties.Resources.open_inactive, Properties.Resources.open_pressed, Properties.Resources.open_mouseover);
            _ribbonLoadPresetButton.ButtonClick += On_RibbonButton_LoadPresetClicked;
            _ribbonPresetButtonGroup.AddRibbonButtonColOne(_ribbonLoadPresetButton);

            ribbonPage.Controls.Add(_ribbonPresetButtonGroup);
            _ribbonPresetButtonGroup.Dock = DockStyle.Left;
            // BringToFront makes the group the last left-docked control laid out, so it sits to
            // the right of the page's other left-docked controls.
            _ribbonPresetButtonGroup.BringToFront();
            _ribbonPresetButtonGroup.Enabled = true;
            _ribbonPresetButtonGroup.ButtonAlignmentColOne = ContentAlignment.MiddleLeft;
        }

        private static RibbonButton CreateNewPresetButton(Image normal, Image inactive, Image pressed, Image mouseOver)
        {
            var presetButton = new RibbonButton();
            presetButton.SetImages(new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.MouseOverImageBack, normal},
                {HControlImageName.CheckedImageBack, inactive},
                {HControlImageName.NormalImageBack, pressed},
                {HControlImageName.ToggledImageBack, mouseOver}
            });
            // Each button starts enabled and not selected.
            presetButton.Enabled = true;
            presetButton.IsSelected = false;
            return presetButton;
        }

        private void On_RibbonButton_LoadPresetClicked(object sender, EventArgs e)
        {
            ShowPresetResult(ParameterPresetFactory.GetParameterPresets(_deviceModel).LoadPresets(), TranslationEntryId.SvPresetLoadingSucceed, TranslationEntryId.SvPresetLoadingError);
            // IsSelected is reset so the button does not stay selected after the click.
            _ribbonLoadPresetButton.IsSelected = false;
        }

        private void On_RibbonButton_SavePresetClicked(object sender, EventArgs e)
        {
            ShowPresetResult(ParameterPresetFactory.GetParameterPresets(_deviceModel).SavePresets(), TranslationEntryId.SvPresetSavingSucceed, TranslationEntryId.SvPresetSavingError);
            _ribbonSavePresetButton.IsSelected = false;
        }

        /// <summary>
        /// A preset the user aborted shows nothing; otherwise the outcome heads the result's own
        /// message.
        /// </summary>
        private static void ShowPresetResult(ParameterPresetResult result, TranslationEntryId succeeded, TranslationEntryId failed)
        {
            // When the user aborted, no message is shown at all.
            if (result.Result == ParameterPresetResult.Results.UserAbort)
            {
                return;
            }

            // Any result other than Success and UserAbort is reported with the failure text as an
            // error.
            var success = result.Result == ParameterPresetResult.Results.Success;
            MessageView.Show(TranslationProvider.GetTranslation(success ? succeeded : failed) + Environment.NewLine + result.Message,
                success ? MessageView.Kind.Info : MessageView.Kind.Error, MessageView.MessageButtons.Ok);
        }

        protected override void DesignParameterView()
        {
            // Categories are handled in arrangement order; when several map to the same side, the
            // last one wins, since each assignment replaces that side's content.
            foreach (var parameterCategory in _parameterArrangement.ParameterCategories)
            {
                switch (parameterCategory.Id)
                {
                    case ParameterCategoryName.ParameterSets:
                    case ParameterCategoryName.ActiveTherapyParameterSet:
                    case ParameterCategoryName.AllTherapyParameterSets:
                        _verticalSplitter1.LeftContent = new ParameterCaptionContainer(parameterCategory, _deviceModel) { CaptionImage = Properties.Resources.Modus };
                        break;
                    case ParameterCategoryName.ParameterComfort:
                    case ParameterCategoryName.ParameterService:
                    case ParameterCategoryName.OtherParameter:
                        _verticalSplitter1.RightContent = new ParameterCaptionContainer(parameterCategory, _deviceModel) { CaptionImage = Properties.Resources.Andere_Einstellungen };
                        break;
                    case ParameterCategoryName.ParameterPatient:
                        // The patient model is used when present; CanCollapse lets the user fold
                        // the container.
                        var captionContainerPatient = new ParameterCaptionContainer(parameterCategory, _patientModel ?? _deviceModel) { CaptionImage = Properties.Resources.Patient, CanCollapse = true, Dock = DockStyle.Fill };
                        // Cleared first so a second design run does not stack containers.
                        _pnlPatient.Controls.Clear();
                        _pnlPatient.Controls.Add(captionContainerPatient);
                        // Folding resizes the panel to the container's new height plus the panel's
                        // padding; e.g. a new height of 40 gives 45.
                        captionContainerPatient.FoldingChanged += (sender, e) => _pnlPatient.Height = e.ChangedSize.Height + _pnlPatient.Padding.Vertical;
                        break;
                }
            }
            // Captions are set after all containers exist, since UpdateTranslations looks them up
            // on the splitter and the panel.
            UpdateTranslations();
        }

        public override void RefreshContentAndLayout()
        {
            (_verticalSplitter1.LeftContent as ParameterCaptionContainer)?.RefreshAllContent();
            (_verticalSplitter1.LeftContent as ParameterCaptionContainer)?.RefreshLayout();
            (_verticalSplitter1.RightContent as ParameterCaptionContainer)?.RefreshAllContent();
            (_verticalSplitter1.RightContent as ParameterCaptionContainer)?.RefreshLayout();
            // Runs after both sides have been refreshed.
            _verticalSplitter1.ResetMinSizes();

            if (_pnlPatient.Controls.Count > 0 && _pnlPatient.Controls[0] is ParameterCaptionContainer container)
            {
                container.RefreshAllContent();
                container.RefreshLayout();
                // The panel may shrink down to the container's top padding; its height is that
                // padding plus the preferred content height plus its own padding, e.g. 30, 100 and
                // 5 give 135.
                _pnlPatient.MinimumSize = new System.Drawing.Size(container.MinimumSize.Width, container.Padding.Top);
                _pnlPatient.Height = container.Padding.Top + container.PreferredContainerSize.Height + _pnlPatient.Padding.Vertical;
            }
        }

        public override void Delete()
        {
            // Without this, the static settings object would keep calling into a deleted view.
            Properties.Settings.Default.PropertyChanged -= On_Settings_PropertyChanged;
            _deviceModel = null;
            _patientModel = null;
        }

        private void On_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a language change is handled; other setting changes are ignored.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
                // The layout is refreshed after the new texts are set.
                RefreshContentAndLayout();
            }
        }

        private void UpdateTranslations()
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
            // The button texts are written without a check, so both preset buttons must exist
            // before this runs.
            _ribbonPresetButtonGroup.GroupName = TranslationProvider.GetTranslation(TranslationEntryId.SvPresets);
            _ribbonLoadPresetButton.ButtonText = TranslationProvider.GetTranslation(TranslationEntryId.CommonLoad);
            _ribbonSavePresetButton.ButtonText = TranslationProvider.GetTranslation(TranslationEntryId.MmSave);
        }
    }
}
