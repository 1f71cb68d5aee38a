/*
 * Runs two validation passes over one contract: attribute checks through the DataAnnotations
 * Validator, then a date-range rule through a FluentValidation-based validator, writing each
 * pass's errors to the console.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Ralrolio.Core.Infraestructure.Validation;
using Ralrolio.Core.Infraestructure.Validation.DataAnnotations;
using Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification;

namespace Example
{
    public class Contrato
    {
        [NifCifValidator("Revise el NIF del titular")]
        public string Nif { get; set; }

        public DateTime FechaInicio { get; set; }

        [GreaterThanOrEqual("FechaInicio")]
        public DateTime FechaFin { get; set; }

        [IsRequired]
        public string Titular { get; set; }

        [IBANIsValid]
        public string Iban { get; set; }
    }

    public class ContratoValidator : InternalAbstractValidator<Contrato>
    {
        public ContratoValidator()
        {
            // FechaFin must fall before FechaInicio plus five years, so a start in year N sets the
            // limit on the same day of year N+5.
            RuleFor(c => c.FechaFin).LessThan(c => c.FechaInicio.AddYears(5)).WithMessage("El contrato no puede durar más de cinco años");
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var contrato = new Contrato
            {
                Nif = "12345678A",
                FechaInicio = new DateTime(2026, 3, 10),
                FechaFin = new DateTime(2026, 3, 1),
                Iban = "ES9121000418450200051332"
            };

            var results = new List<ValidationResult>();
            // Passing true evaluates every property attribute, not only required ones; failures
            // are collected into results instead of thrown.
            Validator.TryValidateObject(contrato, new ValidationContext(contrato), results, true);
            foreach (var result in results)
            {
                Console.WriteLine(result.ErrorMessage);
            }

            // Places FechaFin more than five years after FechaInicio so the ContratoValidator rule
            // has a case to reject.
            contrato.FechaFin = new DateTime(2032, 1, 1);
            Console.Write(new ContratoValidator().Validate(contrato).GetErrorsAsString());
        }
    }
}
