/*
 * Shows one device parameter as a labelled drop-down with a unit box, and writes the user's choice
 * back to the device model. The constructor reads the parameter and its optional on and auto flag
 * parameters from the model. RefreshContent then rebuilds the item list in UpdateDataContent, sets
 * the changed marker through CheckForChangedValuesAndAlign, and sets the name and unit texts in
 * UpdateTranslations. Later, CheckForChangesAndUpdate takes a dictionary of changed parameters,
 * swaps in new data, refreshes when anything relevant moved, and recomputes visibility and
 * editability from ParameterPermissions and the current user. When the user picks an entry,
 * Combo_SelectedValueChanged turns it into one or more SetParameter calls on the model.
 */
using DomainModel;
using easySET.Properties;
using easySET.UserManagement;
using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.RenbelioCombo;
using TaldaLix.Translation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using TaldaLix.AbstractDataTypes;
using easySET.LookupTablesXml;

namespace easySET.Views.ParameterViews.ParameterControls
{
    public partial class ParameterCombo : UserControl, IParameterControl
    {
        #region Fields
        /// <summary>
        /// Stays null when the constructor gets no model, and then every other model-backed field
        /// keeps its default.
        /// </summary>
        private readonly IDomainModel _curDeviceModel;
        /// <summary>
        /// Current data of the displayed parameter. It is replaced whenever a change set contains
        /// _dataName, and UpdateDataContent throws if it is null.
        /// </summary>
        private Data _curParameterData;
        private readonly DataName _dataName;
        /// <summary>
        /// Data of the optional on flag. It is null when the model reports no on flag or when the
        /// flag is not valid, and UpdateDataContent only adds the Off entry while it is non-null.
        /// </summary>
        private Data _curActivationParameterData;
        /// <summary>
        /// Null when the model's GetOnFlagParameter returns no flag for this parameter.
        /// </summary>
        private readonly DataName? _activationDataName;
        /// <summary>
        /// Data of the optional auto flag. It follows the same null rules as the activation data
        /// and controls the Auto entry.
        /// </summary>
        private Data _curAutomaticParameterData;
        private readonly DataName? _automaticDataName;
        /// <summary>
        /// Last computed validity of the on flag. CheckOptionalParameter compares against it to
        /// notice when validity flips.
        /// </summary>
        private bool _isCurActivationParaValid;
        private bool _isCurAutoParaValid;
        /// <summary>
        /// Backing fields. _isVisible and _isEditable mirror onto the control and the combo in
        /// their setters, and _isParameterChanged drives the orange border.
        /// </summary>
        private bool _isVisible, _isEditable, _isParameterChanged;
        /// <summary>
        /// Created lazily by the LayoutEngine override and reused after that.
        /// </summary>
        private ParameterLayout _layoutEngine;
        #endregion

        #region properties
        #region IHLayoutNoDockControl   
        /// <summary>
        /// False when the constructor got no model or the model returned no data for the parameter.
        /// In that case no items, flags or permissions were loaded.
        /// </summary>
        public bool IsConnectedToModel { get; }
        /// <summary>
        /// Raised only when ParameterChanged actually flips value, never on a write of the same
        /// value.
        /// </summary>
        public event EventHandler<EventArgs> ParameterChangedStatusChanged;

        /// <summary>
        /// Gibt die maximal mögliche Breite des Labels dieses Controls an.
        /// </summary>
        public int MaxLabelWidth
        {
            // The maximum width is read from the label's MaximumSize, and zero there means no
            // limit is set.
            get { return lblName.MaximumSize.Width; }
            // The height is taken from the label's current height, so only the width is
            // constrained.
            set { lblName.MaximumSize = new Size(value, lblName.Height); }
        }

        /// <summary>
        /// Gibt die minimale Breite des Labels dieses Controls zurück.
        /// </summary>
        public int MinLabelWidth
        {
            // Mirrors MaxLabelWidth, but works on the label's MinimumSize.
            get { return lblName.MinimumSize.Width; }
            set { lblName.MinimumSize = new Size(value, lblName.Height); }
        }

        /// <summary>
        /// Gibt die minimale Breite des Datencontrols dieses Controls an.
        /// </summary>
        public int MinDataControlWidth
        {
            // Also used as the lower bound in DataControlSize.
            get { return quatenoCombo1.MinimumSize.Width; }
            set { quatenoCombo1.MinimumSize = new Size(value, quatenoCombo1.Height); }
        }

        /// <summary>
        /// Gibt die benötigte Mindestgröße des Namens des Parameters dieses Controls an.
        /// </summary>
        public Size NameSize
        {
            // Measures the current label text in the label's font. SizeF.ToSize truncates, and 10
            // pixels of slack are added to the width. Example: a measured width of 80.6 becomes
            // 80, then 90. The height is the label's height, not the measured text height.
            get
            {
                SizeF size;
                Size size2;
                using (Graphics graph = lblName.CreateGraphics())
                {
                    size = graph.MeasureString(lblName.Text, lblName.Font);
                    size2 = size.ToSize();
                    size2 = new Size(size2.Width + 10, lblName.Height);//+10
                }
                return size2;
            }
        }

        /// <summary>
        /// Gibt die benötigte Mindestgröße des Datencontrols an.
        /// </summary>
        public Size DataControlSize
        {
            // Measures every item text and keeps the widest, then adds 35 pixels for the combo's
            // own chrome. The result is raised to the combo's MinimumSize width if smaller.
            // Example: the widest item is 62, giving 97; with a minimum of 120 the result is 120.
            // With no items the result is 35 or the minimum, whichever is larger.
            get
            {
                int maxWidth = 0;
                if (quatenoCombo1.Items.Length != 0)
                {
                    using (var graph = quatenoCombo1.CreateGraphics())
                    {
                        foreach (var item in quatenoCombo1.Items)
                        {
                            if (maxWidth < graph.MeasureString(item.Text, quatenoCombo1.Font).ToSize().Width)
                                maxWidth = graph.MeasureString(item.Text, quatenoCombo1.Font).ToSize().Width;
                        }
                    }
                }
                maxWidth += 35;
                if (maxWidth < quatenoCombo1.MinimumSize.Width) maxWidth = quatenoCombo1.MinimumSize.Width;
                return new Size(maxWidth, quatenoCombo1.Height);
            }
        }

        /// <summary>
        /// Gibt die Mindestgröße der restlich nötigen Controls in diesem Control-Element an.
        /// In den weiteren Controls ist das z.B. die Einheit.
        /// </summary>
        public Size OtherControlsSize
        {
            get
            {
                // The unit panel is the only "other" child, so its size is returned and set
                // directly.
                return new Size(_pnlUnit.Width, _pnlUnit.Height);
            }
            set
            {
                _pnlUnit.Size = value;
            }
        }

        /// <summary>
        /// Gibt die Position des Controls zurück, bei dem der Name zu stehen hat.
        /// </summary>
        public Position NamePosition { get { return Position.Left; } }

        /// <summary>
        /// Gibt an, ob die Breite des Controls fix ist.
        /// (das wäre z.B. bei Zeitanzeigen der Fall)
        /// </summary>
        public bool IsWidthFixed => false;
        #endregion IHLayoutNoDockControl
        /// <summary>
        /// Keeps the flag and Control.Visible in step. The setter is private, so visibility changes
        /// only through the permission checks in the constructor and CheckForChangesAndUpdate.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            private set
            {
                _isVisible = value;
                this.Visible = value;
            }
        }

        /// <summary>
        /// Gibt an, ob der in diesem Control dargestellte Parameter sich vom eingestellten Parameterwert unterscheidet.
        /// Zeigt den Status zudem im GUI an.
        /// </summary>
        public bool ParameterChanged
        {
            get
            {
                return _isParameterChanged;
            }
            // Writes are ignored while IsEditable is false. In both the constructor and
            // CheckForChangesAndUpdate, RefreshContent runs before IsEditable is recomputed, so
            // the marker set during a refresh depends on the editability from the previous call.
            private set
            {
                if (!IsEditable)
                    return;

                if (_isParameterChanged != value)
                {
                    _isParameterChanged = value;
                    quatenoCombo1.ShowOrangeBorder = _isParameterChanged;
                    ParameterChangedStatusChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gibt an, ob der in diesem Control abgebildete Parameter eine Einheit besizt.
        /// </summary>
        public bool HasUnit
        {
            // False when the data is null or does not implement IUnit. Otherwise true only if the
            // unit has a value.
            get
            {
                var hasUnitObject = _curParameterData as IUnit;
                if (hasUnitObject == null)
                    return false;

                return hasUnitObject.Unit.HasValue;
            }
        }

        /// <summary>
        /// Aktualisiert alle angezeigten Datenelemente.
        /// </summary>
        public void RefreshContent()
        {
            // Data first, then texts: UpdateTranslations reads the current value to choose between
            // the primary and secondary unit. The call throws if _curParameterData is null, which
            // is the case for a control built without a model.
            UpdateDataContent();
            UpdateTranslations();
        }

        /// <summary>
        /// Applies a set of parameter changes keyed by DataName. A refresh happens if the main
        /// parameter or either optional flag appears in the set, or if a flag's validity flipped.
        /// Visibility and editability are recomputed on every call, even when nothing was
        /// refreshed.
        /// </summary>
        public void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            var needsToBeRefreshed = false;

            if (curParameterChanges.ContainsKey(_dataName))
            {
                _curParameterData = curParameterChanges[_dataName];
                needsToBeRefreshed = true;
            }

            if (CheckOptionalParameter(_activationDataName, ref _curActivationParameterData, ref _isCurActivationParaValid, curParameterChanges))
                needsToBeRefreshed = true;

            if (CheckOptionalParameter(_automaticDataName, ref _curAutomaticParameterData, ref _isCurAutoParaValid, curParameterChanges))
                needsToBeRefreshed = true;

            if (needsToBeRefreshed)
                RefreshContent();

            // Visibility needs both a valid parameter in the context of this change set and a
            // permission for the current user's type.
            IsVisible = ParameterPermissions.IsParaValid(_dataName, curParameterChanges, _curDeviceModel, false) &&
                        ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);

            IsEditable = ParameterPermissions.IsParameterEditable(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
        }

        /// <summary>
        /// Takes the flag's data and validity by ref so the caller's fields are updated in place.
        /// Returns true when the data was replaced from the change set or the validity flipped; a
        /// null name returns false and leaves both untouched.
        /// </summary>
        private bool CheckOptionalParameter(DataName? optionalParaDataName, ref Data optionalParaData, ref bool isOptionalParaValid, Dictionary<DataName, Data> curParameterChanges)
        {
            var needsToBeRefreshed = false;
            if (optionalParaDataName.HasValue)
            {
                #region Check Parameterchanges
                if (curParameterChanges.ContainsKey(optionalParaDataName.Value))
                {
                    optionalParaData = curParameterChanges[optionalParaDataName.Value];
                    needsToBeRefreshed = true;
                }
                #endregion

                #region Check current Validity

                // Validity needs the flag to be valid in this change set and the main parameter,
                // _dataName, to pass the user-type check.
                var curParaValid = ParameterPermissions.IsParaValid(optionalParaDataName.Value, curParameterChanges, _curDeviceModel, false) &&
                                   ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);

                if (curParaValid != isOptionalParaValid)
                {
                    isOptionalParaValid = curParaValid;
                    // If validity flips, data from the change set is kept when the flag is now
                    // valid, otherwise it is reloaded from the model; it is set to null when the
                    // flag is not valid. With null data, UpdateDataContent leaves out the Off or Auto entry.
                    optionalParaData = isOptionalParaValid ? (needsToBeRefreshed ? optionalParaData : _curDeviceModel.GetParameterData(optionalParaDataName.Value)) : null;
                    needsToBeRefreshed = true;
                }
                #endregion
            }
            return needsToBeRefreshed;
        }

        /// <summary>
        /// The setter also enables or disables the combo, so a non-editable parameter stays visible
        /// but cannot be changed.
        /// </summary>
        public bool IsEditable
        {
            get
            { return _isEditable; }
            private set
            {
                _isEditable = value;
                quatenoCombo1.Enabled = value;
            }
        }

        /// <summary>
        /// Only stored from the constructor argument; it is not read anywhere else in this class.
        /// </summary>
        public bool IsResettable { get; }

        public Color DataNameColor
        {
            get { return lblName.ForeColor; }
            set { lblName.ForeColor = value; }
        }

        public Font DataNameFont
        {
            get { return lblName.Font; }
            set { lblName.Font = value; }
        }

        public Color ValueColor
        {
            get { return quatenoCombo1.EnabledTextColor; }
            set { quatenoCombo1.EnabledTextColor = value; }
        }

        public Font ValueFont
        {
            get { return quatenoCombo1.Font; }
            set { quatenoCombo1.Font = value; }
        }

        public Color UnitColor
        {
            get { return _lblUnit.ForeColor; }
            set { _lblUnit.ForeColor = value; }
        }

        public Font UnitFont
        {
            get { return _lblUnit.Font; }
            set { _lblUnit.Font = value; }
        }

        /// <summary>
        /// Built on first access and cached, so every layout pass reuses one ParameterLayout
        /// instance.
        /// </summary>
        public override LayoutEngine LayoutEngine => _layoutEngine ?? (_layoutEngine = new ParameterLayout());
        #endregion

        /// <summary>
        /// Styling runs before the model checks, so even an unconnected control looks complete. The
        /// early returns leave IsConnectedToModel false and skip item loading, permissions and
        /// RefreshContent.
        /// </summary>
        public ParameterCombo(DataName curDataName, IDomainModel curDeviceModel, bool isResettable)
        {
            InitializeComponent();
            SetComboBackgroundImages();
            InitializeDesign();

            if (curDeviceModel == null)
            {
                IsConnectedToModel = false;
                return;
            }

            _curDeviceModel = curDeviceModel;
            IsResettable = isResettable;
            _dataName = curDataName;
            _curParameterData = _curDeviceModel.GetParameterData(curDataName);
            if (_curParameterData == null)
            {
                IsConnectedToModel = false;
                return;
            }

            IsConnectedToModel = true;
            // Either flag name may come back null; the blocks below only run for names that exist.
            _activationDataName = _curDeviceModel.GetOnFlagParameter(curDataName);
            _automaticDataName = _curDeviceModel.GetAutoFlagParameter(curDataName);

            if (_activationDataName != null)
            {
                // Validity is checked against the model's full parameter set, since no change set
                // exists yet. Data is only loaded when the flag is valid, so an invalid flag
                // leaves the Off entry out of the list.
                _isCurActivationParaValid = ParameterPermissions.IsParaValid(_activationDataName.Value, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                                            ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
                _curActivationParameterData = _isCurActivationParaValid ? _curDeviceModel.GetParameterData((_activationDataName.Value)) : null;
            }

            if (_automaticDataName != null)
            {
                _isCurAutoParaValid = ParameterPermissions.IsParaValid(_automaticDataName.Value, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                                            ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
                _curAutomaticParameterData = _isCurAutoParaValid ? _curDeviceModel.GetParameterData((_automaticDataName.Value)) : null;
            }

            // Replaces the designer's string tags with KindOfChildControl values that identify the
            // name, data and unit parts of the control.
            lblName.Tag = KindOfChildControl.Name;
            quatenoCombo1.Tag = KindOfChildControl.DataControl;
            _pnlUnit.Tag = KindOfChildControl.Other;

            // RefreshContent runs before IsEditable is set, so the ParameterChanged write during
            // this first refresh is dropped because _isEditable is still false.
            RefreshContent();
            IsVisible = ParameterPermissions.IsParaValid(_dataName, _curDeviceModel.GetAllParameters(), _curDeviceModel, false) &&
                        ParameterPermissions.IsParaWithUserTypeValid(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);

            IsEditable = ParameterPermissions.IsParameterEditable(_dataName, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _curDeviceModel);
        }

        private void InitializeDesign()
        {
            // Enabled and disabled color pairs differ, so toggling IsEditable also changes the
            // look of the combo.
            quatenoCombo1.EnabledBackColor = EasySetTheme.ParameterControlBackColor;
            quatenoCombo1.DisabledBackColor = EasySetTheme.White;
            quatenoCombo1.EnabledTextColor = EasySetTheme.DarkGrey;
            quatenoCombo1.DisabledTextColor = EasySetTheme.NormalGrey;

            // These go through the public style properties, so the label, value and unit get the
            // same values a caller could set later.
            DataNameColor = EasySetTheme.DarkGrey;
            DataNameFont = EasySetTheme.SegoeUiRegular10;
            ValueColor = EasySetTheme.DarkGrey;
            ValueFont = EasySetTheme.SegoeUiRegular10;
            UnitColor = EasySetTheme.White;
            UnitFont = EasySetTheme.SegoeUiRegular10;
        }

        private void SetComboBackgroundImages()
        {
            // Maps each visual state of the combo to its image: plain center images, split left,
            // center and right pieces for the enabled and disabled states, and red pieces for the
            // error state.
            Dictionary<HControlImageName, Image> comboImageResources = new Dictionary<HControlImageName, Image>
            {
                { HControlImageName.EnabledCenter, Resources.Combo_auswahl},
                { HControlImageName.DisabledCenter, Resources.Combo_disable},
                { HControlImageName.EnabledMouseOverCenter, Resources.Combo_Auswahl_rollover},
                { HControlImageName.DisabledLeftBorder, Resources.Combo_Disabled_LeftBorder},
                { HControlImageName.DisabledCenter2, Resources.Combo_Disabled_Center},
                { HControlImageName.DisabledRightBorder, Resources.Combo_Disabled_RightBorder },

                { HControlImageName.EnabledLeftBorder, Resources.Combo_LeftBorder },
                { HControlImageName.EnabledCenter2, Resources.Combo_Center },
                { HControlImageName.EnabledRightBorder, Resources.Combo_RightBorder },

                { HControlImageName.ErrorLeftBorder, Resources.Combo_Red_LeftBorder},
                { HControlImageName.ErrorCenter, Resources.Combo_Red_Center},
                { HControlImageName.ErrorRightBorder, Resources.Combo_Red_RightBorder}
            };

            quatenoCombo1.SetBackGroundImages(comboImageResources);
        }

        #region Data Set Methods
        /// <summary>
        /// Rebuilds the combo items from the current parameter data type and selects the entry that
        /// matches the current value. hasAll starts true, meaning the on flag is on, and hasAll2
        /// starts false, meaning the auto flag is off. The IntDataParameter branch overwrites them
        /// from the flags, and they decide which entry is selected. Any type not handled here, an
        /// unknown current value or an empty enumeration throws ArgumentException.
        /// </summary>
        private void UpdateDataContent()
        {
            bool hasAll = true;
            bool hasAll2 = false;
            var items = new List<ComboBoxItem>();
            if (_curParameterData == null)
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");

            var numberData = _curParameterData as ExtendedIntDataParameter;
            if (numberData != null)
            {
                // The user range and steps come from the extended parameter itself; the separate
                // flag parameters are not used in this branch.
                int curMin = numberData.CurrentUserMin;
                int curMax = numberData.CurrentUserMax;

                // Only one of Off or Auto is added, with Off taking priority. It occupies the
                // minimum value, and the numeric entries start one primary step above it. Example:
                // min 0, max 10, step 1 with an off switch gives Off=0, then 1 to 10.
                if (numberData.CurrentHasOffSwitch)
                {
                    items.Add(new ComboBoxItem(TranslationProvider.GetTranslation(TranslationEntryId.Off), curMin));
                    curMin += numberData.PrimaryStep;
                }
                else if (numberData.CurrentHasAutoSwitch)
                {
                    items.Add(new ComboBoxItem(TranslationProvider.GetTranslation(TranslationEntryId.Auto), curMin));
                    curMin += numberData.PrimaryStep;
                }

                if (numberData.SecondaryStep != null && numberData.SecStepThreshold != null)
                {
                    // Two ranges: primary steps below the threshold, and secondary steps from the
                    // threshold up to max, using SecDivisor if set. Example: min 1, threshold 5,
                    // primary step 1, secondary step 5, max 20 gives 1 to 4, then 5, 10, 15, 20.
                    for (int reHour = curMin; reHour < numberData.SecStepThreshold; reHour += numberData.PrimaryStep)
                        items.Add(new ComboBoxItem(ParameterValueTransformation.GetCustomValueStringOf(_dataName, reHour, numberData.Decimals, numberData.Divisor), reHour));

                    var actualDivisor = numberData.SecDivisor ?? numberData.Divisor;
                    for (int reHour = numberData.SecStepThreshold.Value; reHour <= curMax; reHour += numberData.SecondaryStep.Value)
                        items.Add(new ComboBoxItem(ParameterValueTransformation.GetCustomValueStringOf(_dataName, reHour, numberData.Decimals, actualDivisor), reHour));
                }
                else
                {
                    // A single range in primary steps; each entry may also carry an image pair
                    // from ParameterValueTransformation.
                    for (int curValue = curMin; curValue <= curMax; curValue += numberData.PrimaryStep)
                    {
                        var image = ParameterValueTransformation.GetCustomImagePairOf(_dataName, curValue);
                        items.Add(new ComboBoxItem(image, ParameterValueTransformation.GetCustomValueStringOf(_dataName, curValue, numberData.Decimals, numberData.Divisor), curValue));
                    }
                }

                quatenoCombo1.SetItems(items);
                // The handler is detached while the selection is set from code, so loading a value
                // cannot reach Combo_SelectedValueChanged and write it back to the model. Removing
                // a handler that was never added is a no-op, so the first call is fine.
                quatenoCombo1.SelectedValueChanged -= Combo_SelectedValueChanged;
                int idxOfCurValue = quatenoCombo1.IndexOf(numberData.CurrentUserValue);
                // The code treats -1 as no matching item. The handler is reattached before
                // throwing so the control stays connected to user input.
                if (idxOfCurValue == -1)
                {
                    quatenoCombo1.SelectedValueChanged += Combo_SelectedValueChanged;
                    throw new ArgumentException("Der aktuelle Parameterwert des Parameters: " + _dataName + " mit dem Wert: " + numberData.CurrentUserValue +
                                                " konnte nicht den bekannten Werten in der ComboBox zugeordnet werden.");
                }

                quatenoCombo1.SelectedIndex = idxOfCurValue;
                quatenoCombo1.SelectedValueChanged += Combo_SelectedValueChanged;
            }
            else
            {
                #region IntType
                if (_curParameterData is IntDataParameter)
                {
                    // The Off entry carries the value false and the Auto entry the value true.
                    // Combo_SelectedValueChanged tells them apart from numeric entries by their
                    // bool type.
                    if (_activationDataName != null && _curActivationParameterData != null)
                    {
                        var activation = _curActivationParameterData as BoolDataParameter;

                        if (activation != null)
                        {
                            items.Add(new ComboBoxItem(TranslationProvider.GetTranslation(TranslationEntryId.Off), false));
                            // The pending UserValue wins over the stored Value, so an unsent user
                            // change is shown.
                            hasAll = activation.UserValue ?? activation.Value;
                        }
                        else
                            throw new ArgumentException("Der an die Parametercombo übergebene obligatorische Parametertyp ist kein boolean Data-Typ.");
                    }
                    if (_automaticDataName != null && _curAutomaticParameterData != null)
                    {
                        var auto = _curAutomaticParameterData as BoolDataParameter;

                        if (auto != null)
                        {
                            items.Add(new ComboBoxItem(TranslationProvider.GetTranslation(TranslationEntryId.Auto), true));
                            hasAll2 = auto.UserValue ?? auto.Value;
                        }
                        else
                            throw new ArgumentException("Der an die Parametercombo übergebene zweite obligatorische Parametertyp 'Auto' ist nicht vom Typ Boolean.");
                    }

                    // This branch requires the data to be RegularData, and to be IntData when it
                    // is not RegularDataFixPoint; any other type throws InvalidCastException.
                    var curParameter = (RegularData)_curParameterData;
                    // A user-specific range, when set, overrides the current device range.
                    int min = curParameter.UserCurrentMin ?? curParameter.CurrentMin;
                    int max = curParameter.UserCurrentMax ?? curParameter.CurrentMax;
                    int? fs = curParameter.LevelOfSecondStepWidth;
                    int? fsv = curParameter.SecondStepWidth;
                    // Like the extended case, values below LevelOfSecondStepWidth use
                    // ExternStepWidth and values from that level up to max use SecondStepWidth.
                    // Fix-point values are formatted with their decimal places and divisor 1;
                    // others with their unit.
                    if (fsv != null && fs != null)
                    {
                        for (int i = min; i < fs; i = i + curParameter.ExternStepWidth)
                            if (_curParameterData is RegularDataFixPoint)
                                items.Add(new ComboBoxItem(
                                    ParameterValueTransformation.GetCustomValueStringOf(_dataName, i,
                                        ((RegularDataFixPoint)curParameter).DecimalPlace, 1),
                                    i));
                            else
                            {
                                items.Add(new ComboBoxItem(
                                    ParameterValueTransformation.GetCustomValueStringOf(_dataName, i,
                                        ((IntData)curParameter).Unit), i));
                            }
                        for (int i = fs.Value; i <= max; i = i + fsv.Value)
                            if (_curParameterData is RegularDataFixPoint)
                                items.Add(new ComboBoxItem(
                                    ParameterValueTransformation.GetCustomValueStringOf(_dataName, i,
                                        ((RegularDataFixPoint)curParameter).DecimalPlace, 1),
                                    i));
                            else
                            {
                                items.Add(new ComboBoxItem(
                                    ParameterValueTransformation.GetCustomValueStringOf(_dataName, i,
                                        ((IntData)curParameter).Unit), i));
                            }
                    }
                    else
                    {
                        // When no second step is defined, all values from min to max use
                        // ExternStepWidth, each with an optional image pair.
                        for (int i = min; i <= max; i = i + curParameter.ExternStepWidth)
                        {
                            var image = ParameterValueTransformation.GetCustomImagePairOf(_dataName, i);
                            string valueText;

                            var regularDataFixPoint = _curParameterData as RegularDataFixPoint;
                            if (regularDataFixPoint != null)
                            {
                                // When SwitchOnDisabled is set, every value is skipped, leaving at
                                // most the Off and Auto entries.
                                if (regularDataFixPoint.SwitchOnDisabled)
                                    continue;

                                // For the specific device name checked here, with ModEco off and
                                // one of the three MinRotSpeed parameters, every entry gets the
                                // same boolean-based text instead of the numeric value.
                                // UpdateTranslations clears the unit for the same case.
                                if (_curDeviceModel.DeviceIdentity.DeviceName == ExchangeData.DeviceIdentity.DeviceName.Cool4Pi &&
                                    (bool)_curDeviceModel.GetParameterData(DataName.ModEco).Value == false &&
                                    (_dataName == DataName.MinRotSpeed || _dataName == DataName.MinRotSpeedLin || _dataName == DataName.MinRotSpeedNight))
                                {
                                    valueText = ParameterValueTransformation.GetCustomValueStringOf(_dataName, true);
                                }
                                else
                                {
                                    valueText = ParameterValueTransformation.GetCustomValueStringOf(_dataName, i,
                                            regularDataFixPoint.DecimalPlace, 1);
                                }
                            }
                            else
                            {
                                valueText = ParameterValueTransformation.GetCustomValueStringOf(_dataName, i,
                                    ((IntData)curParameter).Unit);
                            }
                            items.Add(new ComboBoxItem(image, valueText, i));
                        }
                    }

                    quatenoCombo1.SetItems(items);
                    quatenoCombo1.SelectedValueChanged -= Combo_SelectedValueChanged;

                    // A pending user value wins over the stored value.
                    int actCurValue = curParameter.UserValue ?? curParameter.Value;
                    // Selection order: on flag off selects the Off entry (value false); otherwise
                    // auto flag on selects the Auto entry (value true); otherwise the entry for
                    // the numeric value. Example: activation UserValue false gives hasAll false,
                    // so IndexOf(false) picks Off whatever the numeric value is.
                    int idxOfCurValue = (!hasAll ? quatenoCombo1.IndexOf(hasAll) : (hasAll2 ? quatenoCombo1.IndexOf(hasAll2) : quatenoCombo1.IndexOf(actCurValue)));
                    if (idxOfCurValue == -1)
                    {
                        quatenoCombo1.SelectedValueChanged += Combo_SelectedValueChanged;
                        throw new ArgumentException("Der aktuelle Parameterwert des Parameters: " + _dataName + " mit dem Wert: " + actCurValue +
                                                    " konnte nicht den bekannten Werten in der ComboBox zugeordnet werden.");
                    }

                    quatenoCombo1.SelectedIndex = idxOfCurValue;
                    quatenoCombo1.SelectedValueChanged += Combo_SelectedValueChanged;
                }
                #endregion
                #region BoolType
                else if (_curParameterData is BoolDataParameter)
                {
                    // A boolean parameter always has exactly two entries, true first; their texts
                    // come from the DataName's custom value strings.
                    var boolPara = _curParameterData as BoolDataParameter;

                    items.Add(new ComboBoxItem(_dataName.GetCustomValueStringOf(true), true));
                    items.Add(new ComboBoxItem(_dataName.GetCustomValueStringOf(false), false));

                    quatenoCombo1.SetItems(items);
                    quatenoCombo1.SelectedValueChanged -= Combo_SelectedValueChanged;
                    // No -1 check is made here, so the lookup result is assigned directly.
                    quatenoCombo1.SelectedIndex = quatenoCombo1.IndexOf(boolPara.UserValue ?? boolPara.Value);
                    quatenoCombo1.SelectedValueChanged += Combo_SelectedValueChanged;
                }
                #endregion
                #region EnumType
                else if (_curParameterData is EnumerationData)
                {
                    var enumPara = _curParameterData as EnumerationData;

                    // One entry per allowed value, in the order of AllowedValues; each value
                    // serves as both display key and item value.
                    foreach (var allowedValue in enumPara.AllowedValues)
                    {
                        var image = ParameterValueTransformation.GetCustomImagePairOf(_dataName, allowedValue);
                        var valueText = allowedValue.GetCustomValueStringOf();
                        items.Add(new ComboBoxItem(image, valueText, allowedValue));
                    }

                    if (items.Count > 0)
                    {
                        quatenoCombo1.SetItems(items);
                        quatenoCombo1.SelectedValueChanged -= Combo_SelectedValueChanged;

                        var value = enumPara.UserValue ?? enumPara.Value;
                        // ComboBoxItemOf is checked first so that a value outside AllowedValues
                        // throws before any selection is made.
                        if (quatenoCombo1.ComboBoxItemOf(value) == null)
                        {
                            quatenoCombo1.SelectedValueChanged += Combo_SelectedValueChanged;
                            throw new ArgumentException("Der aktuelle Parameterwert des Parameters: " + _curParameterData + " konnte nicht den bekannten Werten dieses Parameters zugeordnet werden.");
                        }

                        // The index is looked up in the local list that was passed to SetItems.
                        quatenoCombo1.SelectedIndex = items.IndexOf(quatenoCombo1.ComboBoxItemOf(value));
                        quatenoCombo1.SelectedValueChanged += Combo_SelectedValueChanged;
                    }
                    else
                        throw new ArgumentException("Der Parameter vom Typ EnumerationData enthält keine Werte.");
                }
                #endregion
                else
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses parameter control abgebildet werden.");
            }

            // Runs after every successful rebuild so the orange border reflects the freshly loaded
            // data.
            CheckForChangedValuesAndAlign();
        }
        #endregion

        /// <summary>
        /// Marks the control as changed when a pending user value differs from the stored value.
        /// Only the activation flag and the main parameter are compared; the auto flag does not
        /// count. The extended type reports its own UserChange flag instead.
        /// </summary>
        private void CheckForChangedValuesAndAlign()
        {
            var activationChanged = false;
            var currentChanged = false;

            // Activation Parameter
            var actiParamByte = _curActivationParameterData as BoolDataParameter;
            if (actiParamByte != null)
            {
                // A null UserValue means no pending change, so the flag stays false.
                if (actiParamByte.UserValue != null)
                    activationChanged = !(actiParamByte.UserValue == actiParamByte.Value);
            }
            // Current Parameter
            var exIntPara = _curParameterData as ExtendedIntDataParameter;
            if (exIntPara != null)
            {
                currentChanged = exIntPara.UserChange;
            }
            else if (_curParameterData is IntDataParameter)
            {
                var curPara = (RegularData)_curParameterData;
                // The comparison uses the pending value only when one exists; otherwise the
                // parameter counts as unchanged.
                if (curPara.UserValue != null)
                    currentChanged = !(curPara.UserValue == (curPara.Value));
            }
            else if (_curParameterData is BoolDataParameter)
            {
                BoolDataParameter boolDParam = (BoolDataParameter)_curParameterData;
                if (boolDParam.UserValue != null)
                    currentChanged = !(boolDParam.UserValue == (boolDParam.Value));
            }
            else if (_curParameterData is EnumerationData)
            {
                var enumPara = _curParameterData as EnumerationData;
                if (enumPara.UserValue != null)
                    currentChanged = !(enumPara.UserValue == (enumPara.Value));
            }

            // This goes through the ParameterChanged setter, so it has no effect while the control
            // is not editable.
            ParameterChanged = activationChanged || currentChanged;
        }

        private void UpdateTranslations()
        {
            // The label text is always refreshed, even in the special case below that blanks the
            // unit.
            lblName.Text = TranslationMapping.GetTranslation(_dataName);


            // Same condition as in UpdateDataContent: here the unit is cleared, and the method
            // returns before any unit lookup.
            if (_curDeviceModel.DeviceIdentity.DeviceName == ExchangeData.DeviceIdentity.DeviceName.Cool4Pi &&
                (bool)_curDeviceModel.GetParameterData(DataName.ModEco).Value == false &&
                (_dataName == DataName.MinRotSpeed || _dataName == DataName.MinRotSpeedLin || _dataName == DataName.MinRotSpeedNight))
            {
                _lblUnit.Text = string.Empty;
                return;
            }
            Unit? unit = null;
            var numPara = _curParameterData as ExtendedIntDataParameter;
            // At or above the secondary threshold, the secondary unit is shown. Example: threshold
            // 60 and current value 90 use SecUnit; 30 uses the data's own unit.
            if (numPara != null && numPara.SecStepThreshold != null && (numPara.CurrentUserValue >= numPara.SecStepThreshold))
                unit = numPara.SecUnit;
            else
            {
                var hasUnit = _curParameterData as IUnit;
                if (hasUnit != null)
                    unit = hasUnit.Unit;
            }

            // The unit may still be null here when the data has no IUnit or the secondary unit is
            // unset.
            _lblUnit.Text = TranslationMapping.GetTranslation(unit);
        }

        #region Helper Methods

        /// <summary>
        /// Combines the label text with the current maximum label width.
        /// </summary>
        public override string ToString()
        {
            return lblName.Text + ",  MaxLabelWidth: " + MaxLabelWidth;
        }

        #endregion

        #region Events
        /// <summary>
        /// Runs only for user selections, since UpdateDataContent detaches it while selecting from
        /// code. Index -1 means nothing is selected and is ignored.
        /// </summary>
        private void Combo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (quatenoCombo1.SelectedIndex != -1)
            {
                if (_curParameterData is ExtendedIntDataParameter)
                {
                    // Extended parameters write the selected int back as new IntData, including
                    // the value behind an Off or Auto entry.
                    ChangeParameter(_dataName, new IntData((int)quatenoCombo1.SelectedItem.Value, null));
                }
                else if (_curParameterData is IntDataParameter)
                {
                    // A bool value can only come from the Off (false) or Auto (true) entry added
                    // in UpdateDataContent.
                    if (quatenoCombo1.SelectedItem.Value is bool)
                    {
                        bool isAutoEntry = (bool)quatenoCombo1.SelectedItem.Value;
                        if (_activationDataName != null && _curActivationParameterData != null && !isAutoEntry)
                        {
                            // Off writes false to the on flag; the numeric parameter itself stays
                            // unchanged.
                            ChangeParameter(_activationDataName.Value, new BoolData(false));
                        }
                        else if (_automaticDataName != null && _curAutomaticParameterData != null && isAutoEntry)
                        {
                            // Auto writes true to the auto flag.
                            ChangeParameter(_automaticDataName.Value, new BoolData(true));
                        }
                        else
                            throw new ArgumentException("Der in der Parametercombo des Parameters {0} selektierte Wert ist ungültig.", _dataName.ToString());
                    }
                    else
                    {

                        // A numeric choice writes the value first, then switches the on flag to
                        // true and the auto flag to false, so the chosen value takes effect in
                        // place of Off or Auto.
                        ChangeParameter(_dataName, new IntData((int)quatenoCombo1.SelectedItem.Value, null));
                        if (_activationDataName != null && _curActivationParameterData != null)
                        {
                            ChangeParameter(_activationDataName.Value, new BoolData(true));
                        }
                        if (_automaticDataName != null && _curAutomaticParameterData != null)
                        {
                            ChangeParameter(_automaticDataName.Value, new BoolData(false));
                        }
                    }
                }
                else if (_curParameterData is BoolDataParameter)
                {
                    ChangeParameter(_dataName, new BoolData((bool)quatenoCombo1.SelectedItem.Value));
                }
                else if (_curParameterData is EnumerationData)
                {
                    // Enumeration values are sent as StringData, so the selected item's value must
                    // be a string.
                    ChangeParameter(_dataName, new StringData((string)quatenoCombo1.SelectedItem.Value));
                }
            }
        }

        /// <summary>
        /// Every write from this control goes to the model with the same fixed third argument.
        /// </summary>
        private void ChangeParameter(DataName dataName, Data newValue)
        {
            _curDeviceModel.SetParameter(dataName, newValue, 1u);
        }
        #endregion
    }
}
