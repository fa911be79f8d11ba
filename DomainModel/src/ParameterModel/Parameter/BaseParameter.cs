/*
 * Base for every editable parameter. Each one keeps its state in three parallel int arrays
 * (Values, Maxima, Minima) indexed by level: level 0 is the working edit, level 1 the last applied
 * state and level 2 the default. Edits write only level 0. ApplyChanges copies 0 into 1,
 * DiscardChanges copies 1 back into 0, and DefaultReset copies 2 into both. Subclasses override
 * the getters, setters and stepping for their kind of value. They carry extra per-level state
 * through ChildDefault, ChildApply and ChildDiscard, which each of those three operations calls
 * last.
 */
using System;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal abstract class BaseParameter
    {
        /// <summary>
        /// Lookup that subclasses query by Tag for divisor, decimal places, unit, display flags and
        /// enum types. The constructor rejects null.
        /// </summary>
        protected readonly Definitions.BaseLookup Parent;

        protected BaseParameter(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group)
        {
            if (parent == null)
            {
                throw new ArgumentException();
            }

            Parent = parent;
            Tag = tag;
            Group = group;
        }

        internal TlvTag Tag { get; private set; }

        internal ValuesSetName Group { get; private set; }

        /// <summary>
        /// UserChange and DepChange are cleared by apply, discard and reset. The switchable number
        /// reads UserChange to decide whether a value sitting on the switch position may be moved.
        /// </summary>
        internal bool UserChange { get; set; } = false;

        internal bool DepChange { get; set; } = false;

        internal bool ReadOnly { get; set; } = false;

        /// <summary>
        /// True when the working value differs from the applied one. Bounds are not compared.
        /// </summary>
        internal bool HasChange()
        {
            return Values[1] != Values[0];
        }

        internal void DefaultReset()
        {
            UserChange = false;
            DepChange = false;
            Values[1] = Values[0] = Values[2];
            Maxima[1] = Maxima[0] = Maxima[2];
            Minima[1] = Minima[0] = Minima[2];
            ChildDefault();
        }

        internal void ApplyChanges()
        {
            UserChange = false;
            DepChange = false;
            Values[1] = Values[0];
            Maxima[1] = Maxima[0];
            Minima[1] = Minima[0];
            ChildApply();
        }

        internal void DiscardChanges()
        {
            UserChange = false;
            DepChange = false;
            Values[0] = Values[1];
            Maxima[0] = Maxima[1];
            Minima[0] = Minima[1];
            ChildDiscard();
        }

        /// <summary>
        /// Accepts levels 0 to 2, and level 3 or more throws. Returns the raw stored int, which the
        /// enum parameter translates instead.
        /// </summary>
        internal virtual int GetValue(int level)
        {
            if (level >= 3)
            {
                throw new InvalidOperationException();
            }

            return Values[level];
        }

        internal virtual int GetMax(int level)
        {
            if (level >= 3)
            {
                throw new InvalidOperationException();
            }

            return Maxima[level];
        }

        internal virtual int GetMin(int level)
        {
            if (level >= 3)
            {
                throw new InvalidOperationException();
            }

            return Minima[level];
        }

        internal virtual int GetStep(int level)
        {
            return 1;
        }

        internal virtual int GetDivisor(int level)
        {
            return 1;
        }

        internal virtual int GetDecimalPlaces(int level)
        {
            return 0;
        }

        internal virtual ValuesParameterUnit GetUnit(int level)
        {
            return ValuesParameterUnit.None;
        }

        internal virtual SwitchType GetSwitchType(int level)
        {
            return SwitchType.NoSwitch;
        }

        internal virtual bool IsSwitchActive(int level)
        {
            return false;
        }

        internal virtual Data GetExchangeData(int level)
        {
            return null;
        }

        internal virtual int[] GetAllowedValues()
        {
            return null;
        }

        /// <summary>
        /// Default check: the working bounds are ordered and the working value lies inside them.
        /// For example, min 0, max 10 and value 11 fails.
        /// </summary>
        internal virtual bool Validate()
        {
            return Minima[0] <= Maxima[0] && Values[0] <= Maxima[0] && Values[0] >= Minima[0];
        }

        /// <summary>
        /// Changes only the working bound and does not clamp the value, so a later Validate may
        /// fail.
        /// </summary>
        internal virtual void SetMax(int newMax)
        {
            Maxima[0] = newMax;
        }

        internal virtual void SetMin(int newMin)
        {
            Minima[0] = newMin;
        }

        internal virtual void EnableSwitch()
        {
        }

        internal virtual bool DisableSwitch()
        {
            return false;
        }

        internal virtual void SetAllowedValues(int[] allowedValues)
        {
        }

        internal virtual void SetValue(Data newValue)
        {
            throw new InvalidOperationException();
        }

        internal abstract void SetValue(int newValue);

        internal abstract void StepUp();

        internal abstract void StepDown();

        protected readonly int[] Values = new int[3];

        protected readonly int[] Maxima = new int[3];

        protected readonly int[] Minima = new int[3];

        protected virtual void ChildDefault()
        {
        }

        protected virtual void ChildApply()
        {
        }

        protected virtual void ChildDiscard()
        {
        }
    }
}
