using System;
using TaldaLix;

namespace DorneMex.LayoutControls.QuatenoRadioGroup
{
    /// <summary>
    /// Einstellungen für HFlatRadioButton.
    /// </summary>
    public class HFlatRadioButton : IEquatable<HFlatRadioButton>
    {
        private readonly object _item;
        private string _name;
        private readonly Guid _guid;
        private EventHandler<HFlatRadioButtonEventArgs> _nameChanged;

        /// <summary>
        /// Konstruktor für HFlatRadioButton
        /// </summary>
        /// <param name="name">Button name.</param>
        /// <param name="item">Zusätzliche Information, die zurückgegeben wird, wenn man auf diesen Button klickt.</param>
        public HFlatRadioButton(string name, object item)
        {
            _name = name;
            _item = item;
            // Identity comes from this GUID alone, assigned once per instance. Name and item take
            // no part in it, so two buttons with equal name and item are still different.
            _guid = Guid.NewGuid();
        }

        /// <summary>
        /// Buttonname.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Informationen zum Button, die zurückgegeben werden kann, wenn der Button angeklickt wird.
        /// </summary>
        public object Item
        {
            get { return _item; }
        }

        /// <summary>
        /// Ändert den Name des Buttons
        /// </summary>
        /// <param name="name">Neuer Buttonname.</param>
        public void ChangeName(string name)
        {
            // The event is raised even when the name is unchanged, and null names are accepted.
            _name = name;
            OnNameChanged(this);
        }

        /// <summary>
        /// Event, das ausgelöst wird, wenn sich der Name des Buttons ändert.
        /// </summary>
        public event EventHandler<HFlatRadioButtonEventArgs> NameChanged
        {
            add { _nameChanged += value; }
            remove { _nameChanged -= value; }
        }

        private void OnNameChanged(HFlatRadioButton radioButton)
        {
            _nameChanged.Raise(this, new HFlatRadioButtonEventArgs(radioButton));
        }

        /// <summary>
        /// Prüfung der Gleichheit von zwei Buttonobjekten.
        /// GUIDs werden für den Vergleich verwendet.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>Ergibt true, wenn beide Objekte gleich sind.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // obj is typed object, so this is a reference comparison, not the overloaded operator.
            if (this == obj)
            {
                return true;
            }

            // Because of the exact type check, an instance of a derived type never equals an
            // HFlatRadioButton.
            if (obj.GetType() != typeof(HFlatRadioButton))
            {
                return false;
            }

            return Equals((HFlatRadioButton)obj);
        }

        /// <summary>
        /// Prüfung der Gleichheit von zwei Buttonobjekten.
        /// GUIDs werden für den Vergleich verwendet.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>Ergibt true, wenn beide Objekte gleich sind.</returns>
        public bool Equals(HFlatRadioButton other)
        {
            // This goes through operator ==, which calls object.Equals. That method handles null
            // before calling back into Equals, so there is no recursion.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return other._guid.Equals(_guid);
        }

        /// <summary>
        /// Erzeugt den Hashcode.
        /// </summary>
        /// <returns>Hashcode des Buttons.</returns>
        public override int GetHashCode()
        {
            // The hash depends only on the readonly GUID. It stays the same across ChangeName, so
            // the button can remain a key in a dictionary or set.
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Prüft auf Gleichheit zweier Buttons.
        /// </summary>
        /// <param name="left">Linker Button.</param>
        /// <param name="right">Rechter Button.</param>
        /// <returns><c>true</c>Wenn gleich.</returns>
        public static bool operator ==(HFlatRadioButton left, HFlatRadioButton right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Prüft auf Ungleichheit zweier Buttons.
        /// </summary>
        /// <param name="left">Linker Button.</param>
        /// <param name="right">Rechter Button.</param>
        /// <returns><c>true</c>Wenn nicht gleich.</returns>
        public static bool operator !=(HFlatRadioButton left, HFlatRadioButton right)
        {
            return Equals(left, right) == false;
        }
    }
}
