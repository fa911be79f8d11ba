/*
 * Binds one device-model parameter to a drop-down list and keeps both in step in each direction.
 * InitCombo stores the model, the parameter name and an optional second parameter whose value caps
 * how many entries are shown, then builds the list and subscribes to the model's change events.
 * Each change event is moved onto the UI thread, and a rebuild through UpdateDataContent happens
 * only when the bound or the capping parameter is in the changed set. UpdateDataContent builds
 * entries by parameter type, selects the current value with the selection handler detached, and
 * sets an orange border for pending user edits. A user selection goes back to the model through
 * Combo_SelectedValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DomainModel;
using DomainModel.Events;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.RenbelioCombo;
using TaldaLix;
using TaldaLix.Translation;

using easySET.LookupTablesXml;

namespace easySET.Views.ParameterViews.ParameterControls
{
    /// <summary>
    /// Relies on QuatenoCombo for SetItems, IndexOf, ComboBoxItemOf, an item type carrying a Value,
    /// and ShowOrangeBorder.
    /// </summary>
    public class OpenDoorsCombo : QuatenoCombo
    {
        // die Referenz auf das aktuelle Geräte-Model
        private IDomainModel _curDeviceModel;

        // das assoziierte Datenattribut
        private Data _curParameterData;
        /// <summary>
        /// Key used both to pick this parameter out of change dictionaries and to write the chosen
        /// value back to the model.
        /// </summary>
        private DataName _dataName;

        // das Datenattribut des zugeordneten countOfSets-Parameters (null, wenn nicht gesetzt)
        private DataName? _countOfSetsDataName;
        /// <summary>
        /// Cached data of the capping parameter, replaced from change events; only its current user
        /// value is read, as the maximum entry count.
        /// </summary>
        private Data _countOfSetsParameterData;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public OpenDoorsCombo()
        {
            // Sets only size and appearance; the list stays empty until InitCombo supplies a model
            // and parameter.
            InitializeComponent();
        }


        /// <summary>
        /// Must run before UpdateComboData has any effect. counterOfGuiltyValues is the optional
        /// capping parameter; without it the list has no length limit.
        /// </summary>
        public void InitCombo(DataName curDataName, DataName? counterOfGuiltyValues,
            IDomainModel curDeviceModel)
        {
            // With a null model nothing is stored or subscribed, so the combo stays empty and
            // UpdateComboData stays a no-op.
            if (curDeviceModel == null) return;
            _curDeviceModel = curDeviceModel;
            _dataName = curDataName;
            // If the model returns null here, the following UpdateDataContent throws
            // ArgumentException.
            _curParameterData = curDeviceModel.GetParameterData(curDataName);

            _countOfSetsDataName = counterOfGuiltyValues;

            // Only looked up when a capping parameter was given; otherwise its data stays null and
            // the count limit remains -1.
            if (_countOfSetsDataName != null)
                _countOfSetsParameterData = curDeviceModel.GetParameterData(_countOfSetsDataName.Value);

            // Runs before RegisterListener, so an exception from building the list leaves the
            // control without event subscriptions.
            UpdateDataContent();

            // registriere den listener mit der entsprechenden Methode
            RegisterListener();
        }

        /// <summary>
        /// Public refresh from the cached data; does nothing until InitCombo has stored parameter
        /// data.
        /// </summary>
        public void UpdateComboData()
        {
            if (_curParameterData != null)
            {
                UpdateDataContent();
            }
        }

        private void RegisterListener()
        {
            // Removing first means a repeated InitCombo with the same model leaves one
            // subscription per event instead of stacking duplicates.
            DeRegisterListener();

            // fügt den delegate wieder hinzu
            _curDeviceModel.ParameterChangedByDevice += On_model_ParameterChanged;
            // All eight events go to one handler, which decides from the changed-values dictionary
            // whether this combo is affected, so which event fired does not matter.
            _curDeviceModel.ParameterChangedByDeviceUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone += On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency += On_model_ParameterChanged;
            _curDeviceModel.ParameterOfDeviceTakenToDomainModel += On_model_ParameterChanged;
            _curDeviceModel.ParameterValuesReset += On_model_ParameterChanged;
            _curDeviceModel.ParameterWrittenToDevice += On_model_ParameterChanged;

        }

        /// <summary>
        /// Needs _curDeviceModel to be set; called before each subscription and from Dispose.
        /// </summary>
        private void DeRegisterListener()
        {
            // löscht alle delegates des events
            _curDeviceModel.ParameterChangedByDevice -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByDeviceUndone -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUser -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedByUserUndone -= On_model_ParameterChanged;
            _curDeviceModel.ParameterChangedInDomainDueToDependency -= On_model_ParameterChanged;
            _curDeviceModel.ParameterOfDeviceTakenToDomainModel -= On_model_ParameterChanged;
            _curDeviceModel.ParameterValuesReset -= On_model_ParameterChanged;
            _curDeviceModel.ParameterWrittenToDevice -= On_model_ParameterChanged;
        }

        // mithilfe der eigenschaften kann bestimmt werden, ob das event überhaupt eintrat,
        // da immer das passende event getriggert wird!
        private void On_model_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // Model events may arrive on another thread; Invoke runs the same method again on the
            // UI thread, where InvokeRequired is false, and blocks the raising thread until it
            // finishes.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => On_model_ParameterChanged(sender, e)));
                return;
            }

            // verlagert in eine eigene CheckForChangeAndUpdate-Methode
            // Dictionary aus den geänderten Attributen
            CheckForChangesAndUpdate(e.NewParameterValues);
        }

        // und wieder zurück zur bedienbarkeit der combo box - falls sich etwas geändert hat
        private void Combo_SelectedValueChanged(object sender, EventArgs e)
        {
            // -1 means nothing is selected; nothing is written to the model then.
            if (SelectedIndex != -1)   
            { 
                // The item value type matches how UpdateDataContent built the entries: boxed int
                // for both integer kinds, string for enumerations. For bools the index decides,
                // since "Yes" (true) is always entry 0 when present.
                if (_curParameterData is IntDataParameter || _curParameterData is ExtendedIntDataParameter)
                {
                    int selectedUserValue = (int)SelectedItem.Value;
                    // The cast needs a boxed int, which holds because integer entries are created
                    // with their loop value i.
                    _curDeviceModel.SetParameter(_dataName, new IntData(selectedUserValue), 1);
                }
                else if (_curParameterData is BoolDataParameter)
                {
                    
                    // boolscher Wert wird setzen wir im User direkt den Wert!
                    _curDeviceModel.SetParameter(_dataName, new BoolData(SelectedIndex == 0), 1);
                }
                else if (_curParameterData is EnumerationData)
                { 
                    // Enumeration entries carry the raw allowed string as value, so it goes back
                    // to the model unchanged as StringData.
                    string selectedItem = (string)SelectedItem.Value;
                    _curDeviceModel.SetParameter(_dataName, new StringData(selectedItem), 1);
                }
            }     
        }

        /// <summary>
        /// Takes the changed parameters of one event and refreshes the cached data of the bound and
        /// the capping parameter; when both changed, the list is still rebuilt only once.
        /// </summary>
        private void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            // bool um festzustellen, ob ein nderung vorlag, also ein Update notwendig ist
            bool update = false;

            // Changes to any other parameter leave the combo untouched.
            if (curParameterChanges.ContainsKey(_dataName))
            {
                _curParameterData = curParameterChanges[_dataName];
                update = true;
            }

            // The HasValue guard avoids reading Value of a null nullable when no capping parameter
            // exists.
            if (_countOfSetsDataName.HasValue)
            {
                if (curParameterChanges.ContainsKey(_countOfSetsDataName.Value))
                {
                    _countOfSetsParameterData = curParameterChanges[_countOfSetsDataName.Value];
                    update = true;
                }
            }

            // Example: an event changing only the capping parameter from 5 to 3 updates its cache,
            // and the rebuild then shows at most three entries.
            if (update)
            {
                UpdateDataContent();
            }
        }

        /// <summary>
        /// Rebuilds entries and selection from the cached data. Throws ArgumentException when the
        /// data is null, of an unsupported type, an enumeration yields no entries, or for integer
        /// and enumeration types the current value is not among the built entries.
        /// </summary>
        private void UpdateDataContent()
        {
            // speichert den Wert countOfSets, falls vorhanden zwischen
            // wenn keine Daten gewählt, wird Wert -1 verwendet
            int counterOfGuiltyValues = -1;

            // Counts entries added so far and is compared with the limit; it starts at 0 and only
            // grows, so a limit of -1 never matches and nothing is cut off.
            int curCounter = 0;

            // Without capping data the limit stays -1, which means unlimited.
            if (_countOfSetsParameterData != null)
            {
                if (_countOfSetsParameterData is ExtendedIntDataParameter)
                {

                    // Extended integer capping parameters provide the limit through
                    // CurrentUserValue.
                    counterOfGuiltyValues = ((ExtendedIntDataParameter)_countOfSetsParameterData).CurrentUserValue;
                }
                else if (_countOfSetsParameterData is IntDataParameter)
                {
                    // Pending user value first, otherwise the device value; the cast to IntData
                    // assumes the parameter object is also an IntData.
                    counterOfGuiltyValues = ((IntDataParameter)_countOfSetsParameterData).UserValue ??
                                            ((IntData)_countOfSetsParameterData).Value;
                }
            }


            // falls es ein Parameter für diesen WErtebereich gibt (Achtung != null wird nur verwendet, wenn der
            // wert gesetzt ist.
            if (_curParameterData != null)
            {
                // Vorsicht: bei Extended_int_parametern wird die gesamte Combobox
                // komplett neu aufgebaut
                if (_curParameterData is ExtendedIntDataParameter)
                {
                    // This branch ignores the count limit and rebuilds the whole list from the
                    // parameter's own range and steps.
                    ExtendedIntDataParameter curExtIntParam = (ExtendedIntDataParameter) _curParameterData;
                    List<ComboBoxItem> comboContentBox = new List<ComboBoxItem>();

                    // zuweisung der nutzerdefinierten Maxima und Minima aus den vorhandenen Daten,
                    // welche sich auf den aktuell zu benutzenden Parameter beziehen
                    int currentUserMin = curExtIntParam.CurrentUserMin;
                    // The maximum is inclusive in both loops below.
                    int currentUserMax = curExtIntParam.CurrentUserMax;

                    // The off or auto entry takes the minimum value and the numeric range starts
                    // one step higher; off wins when both flags are set. Example: min 0, step 5,
                    // max 20 with off switch gives off(0), 5, 10, 15, 20.
                    if (curExtIntParam.CurrentHasOffSwitch)
                    {
                        comboContentBox.Add(
                            new ComboBoxItem(
                                TranslationProvider.GetTranslation(TranslationEntryId.ParameterIsSwitchedOff),
                                currentUserMin));
                        currentUserMin += (int) curExtIntParam.PrimaryStep;
                    }
                    else if (curExtIntParam.CurrentHasAutoSwitch)
                    {
                        comboContentBox.Add(
                            new ComboBoxItem(
                                TranslationProvider.GetTranslation(TranslationEntryId.ParameterIsSwitchedAuto),
                                currentUserMin));
                        currentUserMin += (int) curExtIntParam.PrimaryStep;
                    }

                    // With either secondary setting missing, a single grid of PrimaryStep from min
                    // to max is built.
                    if (curExtIntParam.SecondaryStep == null || curExtIntParam.SecStepThreshold == null)
                    {
                        // Values run min, min+step, and so on; the last entry is the largest grid
                        // value not above max, so max itself appears only if it lies on the grid.
                        for (int i = currentUserMin; i <= currentUserMax; i += (int)curExtIntParam.PrimaryStep)
                        {
                            // Only this single-grid path attaches an image pair; the split-grid
                            // entries below carry text and value only.
                            comboContentBox.Add(new ComboBoxItem(
                            ParameterValueTransformation.GetCustomImagePairOf(
                                    _dataName,
                                i),
                            ParameterValueTransformation.GetCustomValueStringOf(
                                    _dataName,
                                     i,
                                     curExtIntParam.Decimals,
                                     curExtIntParam.Divisor),
                                i));
                        }
                    }
                    else
                    {
                        // Two-part grid: below the threshold PrimaryStep with Divisor, from the
                        // threshold on SecondaryStep with SecDivisor (or Divisor if unset).
                        // Example: min 0, primary 1, threshold 5, secondary 5, max 20 gives
                        // 0,1,2,3,4,5,10,15,20.
                        int j;
                        for (j = currentUserMin; 
                            j < curExtIntParam.SecStepThreshold; 
                            j += (int)curExtIntParam.PrimaryStep)
                        {
                            comboContentBox.Add(new ComboBoxItem(
                                ParameterValueTransformation.GetCustomValueStringOf(
                                    _dataName,
                                    j,
                                    curExtIntParam.Decimals, 
                                    curExtIntParam.Divisor),
                                j));
                        }

                        // niedrigere Fixkommastufe im vorderen Wertebereich
                        int backWardDivsor = curExtIntParam.SecDivisor ?? curExtIntParam.Divisor;

                        // da jetzt ein secondary_step_threshold muss signifikant im vorderen Bereich liegen:
                        int iter = ((int)curExtIntParam.SecStepThreshold);
                        // Starts exactly at the threshold, not where the first loop stopped, so
                        // the threshold value is always an entry when it is not above max.
                        for (; iter <= currentUserMax; iter += (int)curExtIntParam.SecondaryStep)
                        {
                            comboContentBox.Add(new ComboBoxItem(
                                ParameterValueTransformation.GetCustomValueStringOf(
                                    _dataName,
                                    iter,
                                    curExtIntParam.Decimals,
                                    backWardDivsor),
                                iter));
                        }
                    }

                    // Weist der Combobox die generische Technik zu
                    SetItems(comboContentBox);

                    // setze die selectedIndex-Eigenschaft der combo
                    // SelectedValueChanged-Event entfernen
                    SelectedValueChanged -= Combo_SelectedValueChanged;

                    // falls der neue UserValue nicht gefunden wurde!, z.B. wegen einer leeren Combo
                    // durch die Umstellung des Ventilations-Mode
                    int index = IndexOf(curExtIntParam.CurrentUserValue);
                    // Throws if the current value does not fall on the generated grid. The handler
                    // is attached again before throwing.
                    if (index == -1)
                    {
                        SelectedValueChanged += Combo_SelectedValueChanged;
                        throw new ArgumentException("Der aktuelle Parameterwert des Parameters: " 
                            + _dataName + " mit dem Wert: " 
                            + curExtIntParam.CurrentUserValue 
                            + " konnte nicht den bekannten Werten in der ComboBox zugeordnet werden.");
                    }
                    
                    // und dann endlich
                    SelectedIndex = index;

                    // setzt den SelectedValueChanged wieder auf den eingetragenen Handler
                    SelectedValueChanged += Combo_SelectedValueChanged;

                    // The border follows the parameter's UserChange flag rather than comparing
                    // user and device values as the other branches do.
                    ShowOrangeBorder = curExtIntParam.UserChange;
                }
                else if (_curParameterData is IntDataParameter)
                {
                    // The same object is later cast to IntDataParameter, RegularDataFixPoint and
                    // IntData, so it must support all of these types.
                    RegularData curIntParam = (RegularData) _curParameterData;
                    List<ComboBoxItem> comboContentBox = new List<ComboBoxItem>();

                    // User-defined limits, when set, replace the current limits.
                    int currentUserMin = ((IntDataParameter)curIntParam).UserCurrentMin ?? ((IntDataParameter)curIntParam).CurrentMin;
                    int currentUserMax = ((IntDataParameter)curIntParam).UserCurrentMax ?? ((IntDataParameter)curIntParam).CurrentMax;

                    // jetzt wird einfach mit der vorgegeben Schrittweite iteriert
                    // und die Werte werden von 0 zu beginnend gezählt. Bei einer globalen Auszählung
                    // kann die ComboBox nie befüllt werden, weil am Ende allen CounterWerten der gleiche Wert
                    // zugewiesen wird.
                    for (int i = currentUserMin; i <= currentUserMax; i += curIntParam.ExternStepWidth)
                    {
                        // Stops once the limit is reached. Example: min 1, max 10, step 1, limit 3
                        // gives 1, 2, 3; a current value of 5 is then not found and the code
                        // throws.
                        if (curCounter == counterOfGuiltyValues)
                        {
                            // abbruch wegen gezählter Anzahl
                            break;
                        }

                        // Fixed-point values are shown with their decimal places and divisor 1;
                        // other integers are formatted with their unit.
                        if (_curParameterData is RegularDataFixPoint)
                        {
                            comboContentBox.Add(new ComboBoxItem(
                                ParameterValueTransformation.GetCustomValueStringOf(
                                    _dataName,
                                    i,
                                    ((RegularDataFixPoint) curIntParam).DecimalPlace,
                                    1),
                                i));
                        }
                        else
                        {
                            comboContentBox.Add(new ComboBoxItem(
                                ParameterValueTransformation.GetCustomValueStringOf(
                                    _dataName,
                                    i,
                                    ((IntData) curIntParam).Unit),
                                i));
                        }

                        curCounter++;
                    }
                    
                    SetItems(comboContentBox);

                    SelectedValueChanged -= Combo_SelectedValueChanged;

                    // The selection shows the pending user value if any, otherwise the device
                    // value.
                    int correctValue = ((IntDataParameter)curIntParam).UserValue ?? ((IntData)curIntParam).Value;

                    int correctIndex = IndexOf(correctValue);
                   
                    if (correctIndex == -1)
                    {
                        SelectedValueChanged += Combo_SelectedValueChanged;
                        throw new ArgumentException("Der aktuelle Parameterwert des Parameters: " 
                            + _curParameterData + " mit dem Wert: " 
                            + correctValue 
                            + " konnte nicht den bekannten Werten in der ComboBox zugeordnet werden.");
                    }

                    // Set while the handler is detached, so the rebuild does not write the value
                    // back to the model.
                    SelectedIndex = correctIndex; 

                    SelectedValueChanged += Combo_SelectedValueChanged;

                    // The orange border marks a user value that exists and differs from the device
                    // value.
                    if (((IntDataParameter)curIntParam).UserValue != null)
                    {
                        ShowOrangeBorder = ((IntDataParameter) curIntParam).UserValue.Value != ((IntData) curIntParam).Value;
                    }
                    else
                    {
                        ShowOrangeBorder = false;
                    }

                }
                else if (_curParameterData is BoolDataParameter)
                {
                    // The count limit also applies here: limit 1 leaves only "Yes", limit 0 leaves
                    // an empty list.
                    BoolDataParameter curBoolParam = (BoolDataParameter) _curParameterData;
                    List<ComboBoxItem> comboContentBox = new List<ComboBoxItem>();

                    if (curCounter != counterOfGuiltyValues)
                    {
                        // curCounter is only raised here, so the second check compares 1 with the
                        // limit.
                        comboContentBox.Add(new ComboBoxItem(TranslationProvider.GetTranslation(TranslationEntryId.Yes), true));
                        curCounter++;
                    }
                      
                    if (curCounter != counterOfGuiltyValues)
                    {
                        comboContentBox.Add(new ComboBoxItem(TranslationProvider.GetTranslation(TranslationEntryId.No), false));
                    }

                    SetItems(comboContentBox);

                    SelectedValueChanged -= Combo_SelectedValueChanged;

                    // Pending user value first, otherwise the device value.
                    var correctValue = curBoolParam.UserValue ?? curBoolParam.Value;

                    // Set with the handler detached, so selecting the current value does not write
                    // it back.
                    SelectedIndex = IndexOf(correctValue);
                    SelectedValueChanged += Combo_SelectedValueChanged;

                    if (curBoolParam.UserValue != null)
                    {
                        // Orange only when a user value exists and differs from the device value.
                        ShowOrangeBorder =  curBoolParam.UserValue.Value != curBoolParam.Value;
                    }
                    else
                    {
                        ShowOrangeBorder = false;
                    }

                }
                else if (_curParameterData is EnumerationData)
                {
                    // Each allowed value becomes an entry with image pair, display text and the
                    // raw string as value, up to the count limit.
                    EnumerationData curEnumParam = (EnumerationData) _curParameterData;

                    List<ComboBoxItem> comboContentBox = new List<ComboBoxItem>();

                    // es wurden alle angezeigten Werte übernommen (wohl unübersichtlich...)
                    foreach (string curString in curEnumParam.AllowedValues)
                    {
                        if (curCounter == counterOfGuiltyValues)
                        {
                            break;
                        }

                        comboContentBox.Add(
                            new ComboBoxItem(
                                ParameterValueTransformation.GetCustomImagePairOf(
                                    _dataName,
                                    curString),
                                ParameterValueTransformation.GetCustomValueStringOf(curString),
                                curString)
                                );

                        curCounter++;
                    }

                    // An empty list, from no allowed values or a limit of 0, leads to the
                    // ArgumentException below.
                    if (comboContentBox.Count > 0)
                    {
                        // setzen der combos
                        SetItems(comboContentBox);

                        // SelectedValueChanged-Event entfernen
                        SelectedValueChanged -= Combo_SelectedValueChanged;

                        // Pending user value first, otherwise the device value; needs the object
                        // to be both StringDataParameter and StringData.
                        string correctValue = ((StringDataParameter) curEnumParam).UserValue ??
                                              ((StringData) curEnumParam).Value;

                        // Checked before selecting; the index is then looked up in
                        // comboContentBox, so it matches only if ComboBoxItemOf returns an item
                        // equal to one in that list.
                        if (ComboBoxItemOf(correctValue) == null)
                        {
                            SelectedValueChanged += Combo_SelectedValueChanged;
                            throw new ArgumentException("Der aktuelle Parameterwert des Parameters: " 
                                + _curParameterData + " konnte nicht den bekannten Werten dieses Parameters zugeordnet werden.");
                        }
                        
                        // einzig den SelectedIndex setzen
                        SelectedIndex = comboContentBox.IndexOf(ComboBoxItemOf(correctValue));

                        // SelectedValueChanged-Event zuweisen
                        SelectedValueChanged += Combo_SelectedValueChanged;


                        if (((StringDataParameter)curEnumParam).UserValue != null)
                        {
                            // C# string inequality compares content, so the border shows only when
                            // the texts differ.
                            ShowOrangeBorder = ((StringDataParameter) curEnumParam).UserValue !=
                                               ((StringData) curEnumParam).Value;
                        }
                        else
                        {
                            ShowOrangeBorder = false;
                        }
                    }
                    else
                    {
                        // Reached when the list is empty, whether from no allowed values or from a
                        // limit of 0.
                        throw new ArgumentException("Der Parameter vom Typ EnumerationData enthält keine Werte.");
                    }
                }
                else
                {
                    // Any data type other than the four handled ones is rejected.
                    throw new ArgumentException("Der übergebene Parametertyp kann nicht auf dieses " +
                                                "parameter control abgebildet werden.");
                }
            }
            else
            {
                // Reached for example when GetParameterData returned null in InitCombo.
                throw new ArgumentException("Der übergebene Parameter darf nicht null sein.");
            }
        }

        /// <summary>
        /// Unsubscribing stops the model from calling into a disposed control; skipped when
        /// InitCombo never received a model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _curDeviceModel != null)
            {
                DeRegisterListener();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed 160 by 26 transparent control; SuspendLayout and ResumeLayout(false) apply the
        /// settings without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // OpenDoorsCombo
            // 
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Enabled = true;
            Name = "OpenDoorsCombo";
            Size = new System.Drawing.Size(160, 26);
            ResumeLayout(false);
        }
    }
}
