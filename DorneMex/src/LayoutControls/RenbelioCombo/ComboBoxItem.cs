using System;
using System.Drawing;

namespace DorneMex.LayoutControls.RenbelioCombo
{
    /// <summary>
    /// Item of the combo box.
    /// </summary>
    public class ComboBoxItem
    {
        private string _text;
        /// <summary>
        /// Set only by the constructors; there is no setter, so the value stays fixed after
        /// construction.
        /// </summary>
        private object _value;
        private Image _popupImage;
        private Image _selectedImage;

        /// <summary>
        /// Gets or sets the text of the item.
        /// </summary>
        public String Text { get { return _text; } set { _text = value; } }

        /// <summary>
        /// Gets the value of the item.
        /// </summary>
        public Object Value { get { return _value; } }

        /// <summary>
        /// Gets the popup image.
        /// </summary>
        public Image PopupImage { get { return this._popupImage; } }

        /// <summary>
        /// Gets the selected item image.
        /// </summary>
        public Image SelectedItemImage { get { return this._selectedImage; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text">Text for the item.</param>
        /// <param name="value">Value for the item.</param>
        public ComboBoxItem(string text, Object value)
        {
            _text = text;
            _value = value;
        }

        /// <summary>
        /// Constructor. (Old Version)
        /// </summary>
        /// <param name="popupImage">Image for the item.</param>
        /// <param name="text">Text for the item.</param>
        /// <param name="value">Value for the item.</param>
        public ComboBoxItem(Image popupImage, string text, Object value)
        {
            // This overload sets only the popup image; the selected item image stays null.
            this._popupImage = popupImage;
            _text = text;
            _value = value;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="imagePair">Images for the item.</param>
        /// <param name="text">Text for the item.</param>
        /// <param name="value">Value for the item.</param>
        public ComboBoxItem(HImagePair imagePair, string text, Object value)
        {
            // A null pair is allowed and leaves both images null, the same as the text-only
            // constructor.
            if (imagePair != null)
            {
                this._popupImage = imagePair.PopupImage;
                this._selectedImage = imagePair.SelectedImage;
            }
            _text = text;
            _value = value;
        }

        #region overrides

        public override string ToString()
        {
            // String concatenation turns a null value or text into an empty string, so this never
            // throws.
            return "value: " + this._value + "; visible value: " + this._text;
        }

        /// <summary>
        /// Matches only when both values have the same type among int, bool and string, compared
        /// exactly; strings are ordinal and case-sensitive. Any other type, a null argument, or
        /// mismatched types such as an int against a long or a boxed int against its string form,
        /// all give false.
        /// </summary>
        public bool EqualsValue(object value)
        {
            if (value != null)
            {
                if (value is int)
                {
                    if (this._value is int)
                        return ((int)value).Equals((int)this._value);
                }
                else if (value is bool)
                {
                    if (this._value is bool)
                        return ((bool)value).Equals((bool)this._value);
                }
                else if (value is string)
                {
                    if (this._value is string)
                        return ((string)value).Equals((string)this._value);
                }
            }

            // Reached for null input, unsupported types, or a type mismatch with the stored value.
            return false;
        }

        #endregion
    }
}
