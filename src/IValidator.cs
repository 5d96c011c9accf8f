using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Interface for validation objects.
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        /// Supplies a message in case of validation failure.
        /// </summary>
        String ErrorMessage { get; }

        /// <summary>
        /// Validates a given string according to validation implementation.
        /// </summary>
        /// <param name="parameterValue">The value to validate.</param>
        /// <returns>True if string is valid or false if validation fails.</returns>
        bool IsValid(String parameterValue);
    }
}
