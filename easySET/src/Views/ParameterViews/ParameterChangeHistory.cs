/*
 * Keeps an undo/redo history of parameter changes made on a device model. A single shared history
 * holds an ordered list of commands and an index pointing at the last applied one. ExecuteCommand
 * runs a command, drops every command after that index and appends the new one; Undo moves the
 * index backward and Redo moves it forward, calling the matching command method. ExecuteCommand,
 * Reset, and any Undo or Redo that moved the index raise ParameterHistoryChanged with the current
 * undo and redo counts. ChangeParametersHistoryCommand writes either the old or the new values,
 * taken from ParameterMemo entries, back to the device model.
 */
using TaldaLix.AbstractDataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExchangeData.Objects;
using static TaldaLix.ExtensionMethods;
using ExchangeData.Enums;

namespace easySET.Views.ParameterViews
{

    public abstract class BaseParameterHistoryCommand
    {
        public abstract void Execute();
        public abstract void Undo();
        public abstract void Redo();
        public abstract override string ToString();
    }

    public class ParameterMemo
    {
        DataName _dataName;
        Data _backupValue;
        Data _newValue;

        public ParameterMemo(DataName dataName, Data backupValue, Data newValue)
        {
            this._dataName = dataName;
            this._newValue = newValue;
            this._backupValue = backupValue;
        }

        public Data NewValue { get { return _newValue; } }
        public Data BackupValue { get { return _backupValue; } }
        public DataName DataName { get { return _dataName; } }

        /// <summary>
        /// The unit is looked up through the parameter's tag and is added after both values; a
        /// parameter without a tag or without a unit shows bare values.
        /// </summary>
        public override string ToString()
        {
            var tag = ExchangeData.TLV.TlvDataNameMapping.GetTlvTagFromDataName(DataName);
            string unit = string.Empty;
            if (tag.HasValue)
            {
                var unitOption = ExchangeData.TLV.TlvDictionaryClass.Definitions[(ExchangeData.TLV.TlvTag)tag.Value].Unit;
                if (unitOption.HasValue) 
                    unit  = " " + unitOption.Value; 
            }
            return DataName + ": " + BackupValue.Value + unit + " -> " + NewValue.Value + unit;
        }
    }

    public sealed class ParameterChangeHistory : BaseSingleton<ParameterChangeHistory>
    {

        private List<BaseParameterHistoryCommand> _commandHistory;
        /// <summary>
        /// Index of the last applied command, or -1 when none is applied; entries above it can be
        /// redone.
        /// </summary>
        private int _lastCommandIndex;

        public event EventHandler<ParameterChangeHistoryEventArgs> ParameterHistoryChanged;

        private void OnParameterInvokerChanged(ParameterChangeHistoryEventArgs eventArgs) => ParameterHistoryChanged.Raise(this, eventArgs);

        /// <summary>
        /// With 5 commands and the index at 2, MaxUndo is 3 and MaxRedo is 5 - 1 - 2 = 2.
        /// </summary>
        public int MaxUndo { get { return _lastCommandIndex + 1; } }
        public int MaxRedo { get { return (_commandHistory.Count - 1) - _lastCommandIndex; } }

        private ParameterChangeHistory()
        {
            this._commandHistory = new List<BaseParameterHistoryCommand>();
            this._lastCommandIndex = -1;
        }

        public void Redo(int levels = 1)
        {
            bool performed = false;

            // Levels beyond what is available are skipped without error, and the event is raised
            // once for the whole call.
            for (int i = 0; i < levels; i++)
                if (this._commandHistory.Count > 0 && this._lastCommandIndex < this._commandHistory.Count - 1)
                {
                    // Pre-increment: the index moves first, so the command just above the old
                    // index is redone.
                    this._commandHistory[++this._lastCommandIndex].Redo();
                    performed = true;
                }

            if (performed)
                OnParameterInvokerChanged(new ParameterChangeHistoryEventArgs(this.MaxUndo,this.MaxRedo,this._commandHistory.Count));
        }

        public void Undo(int levels = 1)
        {
            bool performed = false;

            for (int i = 0; i < levels; i++)
            {
                if (this._commandHistory.Count > 0 && this._lastCommandIndex > -1)
                {
                    // Post-decrement: the command at the current index is undone, then the index
                    // steps back below it.
                    this._commandHistory[this._lastCommandIndex--].Undo();
                     performed = true;
                }
            }

            if (performed)
                OnParameterInvokerChanged(new ParameterChangeHistoryEventArgs(this.MaxUndo, this.MaxRedo, this._commandHistory.Count));
        }

        public void ExecuteCommand(BaseParameterHistoryCommand command)
        {
            // The command runs before the history is touched, so if Execute throws, the list and
            // index stay unchanged.
            command.Execute();

            if (this._lastCommandIndex < this._commandHistory.Count - 1)
            {
                // There is no increment because RemoveAt shifts the next entry into slot i. With 5
                // commands and the index at 1, entries 2, 3 and 4 are removed, so redo is lost
                // once a new command is recorded.
                for (int i = this._lastCommandIndex + 1; i < this._commandHistory.Count;)
                {
                    this._commandHistory.RemoveAt(i);
                }
            }
            this._commandHistory.Add(command);
            // After the append, the index equals Count - 1, so MaxRedo is 0.
            this._lastCommandIndex++;

            OnParameterInvokerChanged(new ParameterChangeHistoryEventArgs(this.MaxUndo, this.MaxRedo, this._commandHistory.Count));
        }

        public void Reset()
        {
            // The event is raised even when the history was already empty.
            this._commandHistory.Clear();
            this._lastCommandIndex = -1;

            OnParameterInvokerChanged(new ParameterChangeHistoryEventArgs(this.MaxUndo, this.MaxRedo, this._commandHistory.Count));
        }

    }
    public sealed class ParameterChangeHistoryEventArgs : EventArgs
    {
        public ParameterChangeHistoryEventArgs(int maxUndo, int maxRedo, int commandCount)
        {
            this.MaxUndo = maxUndo;
            this.CommandCount = commandCount;
            this.MaxRedo = maxRedo;
        }

        public int CommandCount { get; }
        public int MaxRedo { get; }
        public int MaxUndo { get; }
    }

    /// <summary>
    /// Concrete Command for changing a parameter.
    /// </summary>
    public class ChangeParametersHistoryCommand : BaseParameterHistoryCommand
    {
        private DomainModel.IDomainModel _deviceModel;
        private Dictionary<DataName, ParameterMemo> _changedParas = new Dictionary<DataName, ParameterMemo>();

        public ChangeParametersHistoryCommand(DomainModel.IDomainModel deviceModel, Dictionary<DataName, ParameterMemo> changedParas)
        {
            this._deviceModel = deviceModel;
            this._changedParas = changedParas;
        }


        /// <summary>
        /// Execute does nothing, so ExecuteCommand only records this command; values reach the
        /// device model only through Undo or Redo.
        /// </summary>
        public override void Execute() { }

        public override void Undo()
        {
            // The memos are re-keyed by their own DataName and all old values are sent in one
            // SetParameters call.
            this._deviceModel.SetParameters(this._changedParas.ToDictionary(c => c.Value.DataName, d => d.Value.BackupValue), 0x02);
        }

        public override void Redo()
        {
            this._deviceModel.SetParameters(this._changedParas.ToDictionary(c => c.Value.DataName, d => d.Value.NewValue), 0x02);
        }

        public override string ToString()
        {
            var changedParameters = new System.Text.StringBuilder();
            changedParameters.Append("Change parameter:");

            foreach (var dataname in this._changedParas.Keys)
            {
              
                // Unlike ParameterMemo, this prints the Data objects themselves rather than their
                // Value, and adds no unit.
                changedParameters.Append(" " + dataname + " " + this._changedParas[dataname].BackupValue + "->" + this._changedParas[dataname].NewValue + ";");
            }

            return changedParameters.ToString();
        }
    }
}
