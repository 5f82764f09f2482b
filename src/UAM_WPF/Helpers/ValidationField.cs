/*
 * Holds the validation state of one input field. A predicate given at construction decides
 * validity, and Validate stores the result in a property that raises change notifications for
 * bindings.
 */
using System;

namespace UAM_WPF.Helpers
{
    public class ValidationField : PropertyChangedBase
    {
        private Predicate<string?>? validationCallback;

        private string? validationMessage;

        /// <summary>
        /// The field starts Invalid, so it counts as not valid until Validate runs.
        /// </summary>
        private ValidationStatus validationStatus = ValidationStatus.Invalid;

        public ValidationStatus ValidationStatus { get => validationStatus; set => Set(ref validationStatus, value); }

        public string? ValidationMessage { get => validationMessage; set => Set(ref validationMessage, value); }

        /// <summary>
        /// IsRequired is only stored here, and Validate does not read it.
        /// </summary>
        public bool IsRequired { get; }

        public ValidationField(Predicate<string?>? validationCallback, string? validationMessage, bool isRequired = true)
        {
            this.validationCallback = validationCallback;
            this.validationMessage = validationMessage;
            IsRequired = isRequired;
        }

        public void Validate(string? input)
        {
            // A null predicate gives null, which is not true, so the result is Invalid. For
            // example, a predicate that accepts "abc" sets Valid.
            ValidationStatus = validationCallback?.Invoke(input) == true ? ValidationStatus.Valid : ValidationStatus.Invalid;
        }
    }
}
