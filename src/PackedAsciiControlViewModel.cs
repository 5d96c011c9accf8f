using System;
using System.Text;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    public class PackedAsciiControlViewModel : TextControlViewModel
    {
        /// <summary>
        /// Provides access to a verification message string after the ValidatePackedAsciiChar has been called.
        /// </summary>
        public String ValidatePackedAsciiCharMessage { get { return this._validatePackedAsciiCharMessage; } }

        /// <summary>
        /// Sets the text control's value and validates it according to the user set data type.
        /// </summary>
        /// <param name="value">The value to set as string.</param>
        public override void ApplyValueFromString(string value)
        {
            // The packed-ASCII check runs first; the base validation runs only if every character
            // passes.
            ValidatePackedAsciiChar(value);
            if (Valid)
            {
                // On failure, Value keeps its previous content and only Valid and ValidatorError
                // change.
                base.ApplyValueFromString(value);
            }
        }

        /// <summary>
        /// Validates a character against packed ascii criteria.
        /// </summary>
        /// <param name="asciiValue">The character to validate.</param>
        /// <returns>Returns true on success (=valid) or false, in case the character does not comply the packed ascii criteria.</returns>
        public bool ValidatePackedAsciiChar(char asciiValue)
        {
            // Accepts codes 32 to 95 only, so a space or 'A' passes while lowercase 'a' (97)
            // fails.
            bool valid = asciiValue >= 32 && asciiValue <= 95;
            // The message holds only the result of the latest character checked.
            _validatePackedAsciiCharMessage = valid ? String.Empty : "Invalid character for packed ASCII.";
            return valid;
        }

        /// <summary>
        /// Checks a whole string for validity according to Packed Ascii criteria. Each character is examined.
        /// </summary>
        /// <param name="text">The text to validate.</param>
        private void ValidatePackedAsciiChar(String text)
        {
            bool valid = true;
            if (text != null)
            {
                // Stops at the first bad character; a null or empty text counts as valid.
                for (int i = 0; i < text.Length; i++)
                {
                    valid = ValidatePackedAsciiChar(text[i]);
                    if (!valid)
                        break;
                }
            }
            // For valid text the message comes from the last passed character and so is empty.
            ValidatorError = ValidatePackedAsciiCharMessage;
            Valid = valid;
        }

        private String _validatePackedAsciiCharMessage = String.Empty;
    }
}
