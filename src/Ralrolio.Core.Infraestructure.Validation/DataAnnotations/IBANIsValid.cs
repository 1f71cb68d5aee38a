/*
 * Checks a 24-character account code by recomputing its first four characters from the other
 * twenty. A mod-97 check number is built as "ES" plus two digits and compared with the stored
 * prefix, after dots are removed and letters are upper-cased.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class IBANIsValid : ValidationAttribute
    {
        public IBANIsValid(bool notValidar = false)
        {
            this.NotValidar = notValidar;
        }

        public bool NotValidar { get; set; }

        public override bool IsValid(object value)
        {
            // The value must be a string or null for this cast; null and empty values fail.
            return this.Valida_IBAN((string)value);
        }

        private bool Valida_IBAN(string iban)
        {
            if (string.IsNullOrEmpty(iban))
            {
                return false;
            }

            // The length is measured before dots are removed.
            if (this.NotValidar && iban.Length < 24)
            {
                return true;
            }

            string ibanNormalizado = iban.Replace(".", "").ToUpper();
            if (ibanNormalizado.Length == 0) { return true; }
            if (ibanNormalizado.Length != 24) { return false; }

            // The four substrings are rejoined in order, so characters 4 to 23 are passed on
            // unchanged.
            var prefijoCalculado = genera_iban(ibanNormalizado.Substring(4, 4), ibanNormalizado.Substring(8, 4), ibanNormalizado.Substring(12, 2), ibanNormalizado.Substring(14, 10));

            return ibanNormalizado.Substring(0, 4).CompareTo(prefijoCalculado) == 0;
        }

        private static string CalcularModulo(string Numero, int Modulo)
        {
            Numero = Numero.Trim();
            long Acumulado;
            int i = 0, MDigit = 0;
            while (i < Numero.Length)
            {
                // Adding a string to an int concatenates, so the previous remainder is followed by
                // the next digit. For "123" mod 97 the steps give 1, 12, then 123 % 97 = 26.
                Acumulado = long.Parse(MDigit + int.Parse(Numero.Substring(i, 1)).ToString());
                MDigit = (int)(Acumulado % Modulo);
                i++;
            }
            return MDigit.ToString();
        }

        private static string HallarIBAN(string CCC)
        {
            string ppIBAN = string.Empty;
            try
            {
                // Non-digit input makes parsing throw, leaving the result as just "ES", which
                // cannot equal a four-character prefix.
                ppIBAN = (98 - int.Parse(CalcularModulo(CCC + "142800", 97))).ToString();
                if (ppIBAN.Length == 1) ppIBAN = "0" + ppIBAN;
            }
            catch (Exception)
            {
            }
            return "ES" + ppIBAN;
        }

        private static string genera_iban(string ps_entidad, string ps_sucursal, string ps_dc, string ps_cuenta)
        {
            return HallarIBAN(ps_entidad + ps_sucursal + ps_dc + ps_cuenta);
        }
    }
}
