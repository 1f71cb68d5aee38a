/*
 * Checks the library's data-annotation attributes on the model classes and compares which members
 * fail and with what message. Most tests first build an instance that should fail on a known set
 * of members, check the sorted failure keys and a few messages, then build one that should pass
 * every rule. The identification tests also use the shared Validate helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Validation.Tests
{
    public class DataAnnotationsTests
    {
        /// <summary>
        /// Validates the instance as ASP.NET does and gives the failures by member name
        /// </summary>
        internal static Dictionary<string, string> Validate(object instance)
        {
            var results = new List<ValidationResult>();
            // Passing true validates every property attribute, not only Required ones; without it
            // most attributes here would never run.
            Validator.TryValidateObject(instance, new ValidationContext(instance), results, true);
            // Keys each failure by its first member name, or by an empty string when the result
            // names no member, as the empty-document failure does; two failures on the same member
            // would make ToDictionary throw.
            return results.ToDictionary(r => r.MemberNames.FirstOrDefault() ?? "", r => r.ErrorMessage);
        }

        [Fact]
        public void ComparesDatesByDay()
        {
            // FechaInicio is 18:00 on the 10th. FechaFin a day earlier, FechaAlta a day later and
            // FechaBaja equal to it all fail, and Ejercicio 2026 fails for not being the year
            // before 2026.
            var inicio = new DateTime(2026, 3, 10, 18, 0, 0);
            var failures = Validate(new Periodo { FechaInicio = inicio, FechaFin = inicio.AddDays(-1), FechaAlta = inicio.AddDays(1), FechaBaja = inicio, Ejercicio = 2026 });

            Assert.Equal(new[] { "Ejercicio", "FechaAlta", "FechaBaja", "FechaFin" }, failures.Keys.OrderBy(k => k));
            Assert.Equal("FechaFin debe ser mayor o igual que FechaInicio.", failures["FechaFin"]);
            Assert.Equal("Ejercicio debe ser un año anterior al de FechaInicio.", failures["Ejercicio"]);

            // Midnight and 23:00 on the same day both pass against 18:00, so the dates are
            // compared by day only; a null FechaBaja passes and 2025 is the accepted year.
            Assert.Empty(Validate(new Periodo { FechaInicio = inicio, FechaFin = inicio.Date, FechaAlta = inicio.Date.AddHours(23), Ejercicio = 2025 }));
        }

        [Fact]
        public void ComparesAmounts()
        {
            // With Limite 0, Mayor and Menor fail because they equal it, MenorOIgual 1 exceeds it,
            // Suma fails as 0 + 101 is over 100, Bonificacion fails while Limite is zero, and
            // Absoluto -1 fails although it is below 0.
            var failures = Validate(new Importes { Limite = 0, Mayor = 0, Menor = 0, Absoluto = -1, MenorOIgual = 1, Suma = 101, Bonificacion = 1, Valoracion = 0 });

            Assert.Equal(new[] { "Absoluto", "Bonificacion", "Mayor", "Menor", "MenorOIgual", "Suma", "Valoracion" }, failures.Keys.OrderBy(k => k));
            Assert.Equal("Mayor debe ser mayor que Limite.", failures["Mayor"]);
            Assert.Equal("Es obligatorio indicar Valoracion o Limite.", failures["Valoracion"]);

            // With Limite 10 the same rules pass: 10 + 90 reaches exactly 100, -10 passes the
            // flagged comparison and Valoracion 0 is accepted once Limite is set.
            Assert.Empty(Validate(new Importes { Limite = 10, Mayor = 11, Menor = 9, Absoluto = -10, MenorOIgual = 10, Suma = 90, Bonificacion = 1, Valoracion = 0 }));
        }

        [Fact]
        public void RequiresPropertyDependingOnAnother()
        {
            // Autonomo, Direccion.Pais "ES", Email, a Codigo starting with A and Tipo P each make
            // another property required, and Horas 0 is outside 1 to 10. Pasaporte stays optional
            // because Direccion.Extranjera is false.
            var failures = Validate(new Solicitud { Autonomo = true, Direccion = new Direccion { Pais = "ES" }, Email = "a@b.es", Codigo = "A1", Tipo = "P" });

            Assert.Equal(new[] { "Contacto", "Detalle", "Epigrafe", "Horas", "Provincia" }, failures.Keys.OrderBy(k => k));
            Assert.Equal("Epigrafe es obligatorio cuando Autonomo está marcado.", failures["Epigrafe"]);
            Assert.Equal("Provincia es obligatorio cuando Direccion.Pais es ES.", failures["Provincia"]);
            Assert.Equal("Contacto es obligatorio cuando Email tiene valor.", failures["Contacto"]);

            // With no triggering values, including a null Direccion on the dotted path, nothing
            // fails.
            Assert.Empty(Validate(new Solicitud { Codigo = "B1", Tipo = "T" }));
        }

        [Fact]
        public void IsRequiredGivesItsLabelOnTheFirstFailure()
        {
            Assert.Equal("El campo Nombre es obligatorio.", Validate(new Persona())["Nombre"]);
        }

        [Fact]
        public void IsRequiredSkipsNonResidentsAndFalseConditions()
        {
            // Residente false turns off both IsRequired checks even though Casado is true.
            Assert.Empty(Validate(new Empleado { Residente = false, Casado = true }));
            Assert.Equal(new[] { "Nombre" }, Validate(new Empleado { Residente = true }).Keys);
            // The failure is keyed by Conyuge, but its message uses the label given to the
            // attribute.
            Assert.Equal("El campo NombreConyuge es obligatorio.", Validate(new Empleado { Residente = true, Casado = true, Nombre = "Ana" })["Conyuge"]);
        }

        [Fact]
        public void ChecksNumericValues()
        {
            // Zero defaults make Importe, Pagas and Horas fail PositiveNonZero; 101 and 100.5
            // exceed the percentage, and Jornada 41 exceeds its JornadaMaxima of 40.
            var failures = Validate(new Nomina { Dias = -1, Coeficiente = "0", Porcentaje = 101, Descuento = -0.5m, Retencion = 100.5m, JornadaMaxima = 40, Jornada = 41 });

            Assert.Equal(new[] { "Coeficiente", "Descuento", "Dias", "Horas", "Importe", "Jornada", "Pagas", "Porcentaje", "Retencion" }, failures.Keys.OrderBy(k => k));
            Assert.Equal("El valor debe estar entre 0 y 40.", failures["Jornada"]);

            // Bounds are inclusive: 100 and 99.5 are valid percentages, and Jornada 40 equals the
            // maximum.
            Assert.Empty(Validate(new Nomina { Importe = 1, Pagas = 1, Horas = 1, Coeficiente = "2", Porcentaje = 100, Descuento = 0.5m, Retencion = 99.5m, JornadaMaxima = 40, Jornada = 40 }));
            // Null nullable values and a null Coeficiente pass, as do zero Dias and Porcentaje,
            // and Jornada 0 with a maximum of 0.
            Assert.Empty(Validate(new Nomina { Importe = 1, Pagas = 1, Horas = 1 }));
            // A Coeficiente that is not a number fails.
            Assert.Equal(new[] { "Coeficiente" }, Validate(new Nomina { Importe = 1, Pagas = 1, Horas = 1, Coeficiente = "uno" }).Keys);
        }

        [Fact]
        public void ChecksFormats()
        {
            // Each value breaks one rule: a short phone number, one bad address in the semicolon
            // list, a four-digit postal code, a NIF-shaped value under the CIF pattern, an IBAN
            // rejected with and without the foreign flag, an empty list against a minimum of one
            // and three items against a maximum of two.
            var failures = Validate(new Contacto
            {
                Telefono = "91-555",
                Correos = "a@b.es;no-es-correo",
                CodigoPostal = "2800",
                Cif = "12345678Z",
                Iban = "ES9221000418450200051332",
                IbanExtranjero = "ES9221000418450200051332",
                Telefonos = new List<string>(),
                Emails = new List<string> { "a", "b", "c" }
            });

            Assert.Equal(new[] { "Cif", "CodigoPostal", "Correos", "Emails", "Iban", "IbanExtranjero", "Telefono", "Telefonos" }, failures.Keys.OrderBy(k => k));
            Assert.Equal("El campo Telefono no es un teléfono válido.", failures["Telefono"]);
            Assert.Equal("El campo CodigoPostal no cumple el formato ^[0-9]{5}$.", failures["CodigoPostal"]);
            Assert.Equal("El CIF no es válido", failures["Cif"]);

            // The lowercase IBAN with dots passes, and so does the GB IBAN under the flagged
            // attribute.
            Assert.Empty(Validate(new Contacto
            {
                Telefono = "915550000",
                Correos = "a@b.es;c@d.es",
                CodigoPostal = "28001",
                Cif = "A58818501",
                Iban = "es91.2100.0418.4502.0005.1332",
                IbanExtranjero = "GB29NWBK60161331926819",
                Telefonos = new List<string> { "915550000" },
                Emails = new List<string> { "a@b.es" }
            }));
            // Trailing characters make the IBAN fail, while null strings and null lists pass.
            Assert.Equal(new[] { "Iban" }, Validate(new Contacto { Iban = "ES9121000418450200051332XX", IbanExtranjero = "GB29NWBK60161331926819" }).Keys);
        }
    }
}
