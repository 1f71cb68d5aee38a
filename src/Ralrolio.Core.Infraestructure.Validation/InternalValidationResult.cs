using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FluentValidation.Results;

namespace Ralrolio.Core.Infraestructure.Validation
{
    /// <summary>
    /// Class containing the validation result from an entity validation
    /// </summary>
    public class InternalValidationResult
    {
        private IList<InternalValidationFailure> errors;

        public InternalValidationResult()
        {
            errors = new List<InternalValidationFailure>();
        }

        public InternalValidationResult(InternalValidationResult validationResultParam) : this()
        {
            // This stores a deduplicated copy, so later changes to the source result don't show
            // here. A null argument throws NullReferenceException.
            errors = validationResultParam.Errors;
        }

        public InternalValidationResult(List<InternalValidationFailure> validationFailures) : this()
        {
            // This keeps the caller's list itself, so later additions to it appear in Errors. A
            // null list makes Errors throw.
            errors = validationFailures;
        }

        /// <summary>
        /// A collection of <see cref="ValidationFailure"/> instances representing any validation failures. If the object has been successfully validated then this should be empty.
        /// </summary>
        public IList<InternalValidationFailure> Errors
        {
            // Each read builds a new list. Duplicates by Equals are dropped, keeping the first
            // occurrence and the order. Adding to the returned list never changes this result.
            get
            {
                var listOfErrors = new List<InternalValidationFailure>();
                foreach (InternalValidationFailure error in errors)
                {
                    if (listOfErrors.Contains(error))
                        continue;
                    listOfErrors.Add(error);
                }
                return listOfErrors;
            }
        }

        /// <summary>
        /// Indicates whether validation succeeded.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Rebuilds the deduplicated list on every call.
                return Errors.Count == 0;
            }
        }

        /// <summary>
        /// Converts the representation of this result to a human readable string.
        /// </summary>
        public string GetErrorsAsString()
        {
            string errors = string.Empty;
            foreach (var error in Errors)
            {
                // Each message is followed by a space and a newline, including the last one.
                errors += string.Format(CultureInfo.CurrentCulture, "{0} \n", error.ErrorMessage);
            }

            return errors;
        }
    }
}
