/*
 * Contract pairing a bool check on a string with a ValidationResult-returning check.
 */
using System.ComponentModel.DataAnnotations;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification
{
    public interface IdentificationValidator
    {
        bool IsRightValidator(string value);
        ValidationResult ValidateIdentification(string value);
    }
}
