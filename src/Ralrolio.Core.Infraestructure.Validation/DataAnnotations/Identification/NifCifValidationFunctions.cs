/*
 * Checksum rules for three identity-number formats. ValidateNIE maps a leading letter to a digit
 * and reuses ValidateNIF, which rebuilds the value from its digits plus a letter from
 * CalculateNifCharacter and compares the two. ValidateCIF derives a control digit from alternating
 * sums of the middle characters and checks the last character against that digit or its letter
 * form.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification
{
    using System.Text;

    public static class NifCifValidationFunctions
    {
        public static bool ValidateNIE(string nie)
        {
            var value = nie.ToUpper();
            // The uppercased first letter X, Y or Z becomes 0, 1 or 2, so "X1234567L" is checked
            // as "01234567L".
            if (!value.StartsWith("X") && !value.StartsWith("Y") && !value.StartsWith("Z"))
            {
                return false;
            }
            string rest = value.Substring(1, value.Length - 1);
            string replacementPrefix = string.Empty;

            if (value.StartsWith("X"))
            {
                replacementPrefix = "0";
            }
            if (value.StartsWith("Y"))
            {
                replacementPrefix = "1";
            }
            if (value.StartsWith("Z"))
            {
                replacementPrefix = "2";
            }
            return ValidateNIF(replacementPrefix + rest);
        }

        public static bool ValidateCIF(string cif)
        {
            if (string.IsNullOrEmpty(cif))
            {
                return false;
            }

            string[] controls = { "J", "A", "B", "C", "D", "E", "F", "G", "H", "I" };
            string primero = cif[0].ToString();

            int num;
            // The code must have nine or more characters and a non-digit first character.
            if (cif.Length < 9 || int.TryParse(primero, out num))
                return false;

            string control = cif[cif.Length - 1].ToString();
            string centro = cif.Substring(1, cif.Length - 2);
            int cPar = 0;
            int cImpar = 0;

            int cIndex = 0;
            int d = 0;
            bool isValid = false;

            // Counting positions from 1, even positions are added as they are, and odd ones are
            // doubled with their digits summed; non-digits count as 0. For the middle "1234567":
            // 2+6+1+5 = 14, plus 2+4+6 = 12, for a total of 26.
            for (cIndex = 0; cIndex < centro.Length; cIndex++)
            {
                int.TryParse(centro[cIndex].ToString(), out d);
                if ((cIndex + 1) % 2 == 0)
                {
                    cPar += d;
                }
                else
                {
                    d *= 2;
                    cImpar += SumaDigitos(d);
                }
            }
            int cTotal = cPar + cImpar;
            // A total of 26 gives 10 - 6 = 4; a total ending in 0 gives 0.
            int cCalculado = cTotal % 10;

            if (cCalculado != 0)
                cCalculado = 10 - cCalculado;

            // A, B, E and H need the digit, and K, P, Q and S need its letter from controls (4
            // gives "D"). Other letters accept either form.
            switch (primero)
            {
                case "A":
                case "B":
                case "E":
                case "H":
                    isValid = control == cCalculado.ToString();
                    break;
                case "K":
                case "P":
                case "Q":
                case "S":
                    isValid = control == controls[cCalculado];
                    break;
                default:
                    isValid = (control == cCalculado.ToString() || control == controls[cCalculado]);
                    break;
            }

            return isValid;
        }

        /// <summary>
        /// Adds the decimal digits of a number, so 14 gives 5.
        /// </summary>
        private static int SumaDigitos(int digitos)
        {
            string scodigitos = digitos.ToString();
            int isuma = 0;

            for (int i = 0; i < scodigitos.Length; i++)
            {
                int d;
                int.TryParse(scodigitos[i].ToString(), out d);
                isuma += d;
            }

            return isuma;
        }

        public static bool ValidateNIF(string valor)
        {
            // Null or empty values count as valid.
            if (string.IsNullOrEmpty(valor) || valor.Length == 0)
                return true;

            // Uppercase K, L or M with nine characters passes without a checksum; upper-casing
            // only happens afterwards.
            if ((valor[0] == 'K' || valor[0] == 'L' || valor[0] == 'M') && valor.Length == 9)
            {
                return true;
            }

            string valorcalcular = null;

            valor = valor.ToUpper();

            valorcalcular = valor.Substring(0, valor.Length - 1);
            
            // All but the last character must parse as an int. The rebuilt digits plus the
            // computed letter must then equal the input.
            if (int.TryParse(valorcalcular, out _))
                valorcalcular = CalculaNIF(valorcalcular);
            else
            {
                return false;
            }
                

            return valor.CompareTo(valorcalcular) == 0;
        }

        private static string CalculaNIF(string nif)
        {
            return RemoveNifCharacters(nif) + CalculateNifCharacter(nif);
        }

        /// <summary>
        /// Keeps only the digits 0-9 after trimming, so " 12-34 " becomes "1234".
        /// </summary>
        private static string RemoveNifCharacters(string nif)
        {
            StringBuilder sb = new StringBuilder();
            nif = nif.Trim();
            if (string.IsNullOrEmpty(nif))
                return nif;

            for (int i = 0; i <= nif.Length - 1; i++)
            {
                if ("0123456789".IndexOf(nif[i]) > -1)
                {
                    sb.Append(nif[i]);
                }
            }
            nif = sb.ToString();
            return nif;
        }

        public static string CalculateNifCharacter(string nif)
        {
            nif = RemoveNifCharacters(nif);
            if (string.IsNullOrEmpty(nif))
                return string.Empty;

            int n2 = 0;
            int r = 0;
            int r2;

            if (!int.TryParse(nif, out r2))
                return string.Empty;
            // Sums the base-24 digits. Because 24 leaves remainder 1 mod 23, the sum keeps the
            // number's remainder mod 23. For 47, the digits 1 and 23 sum to 24, and 24 - 23 = 1 =
            // 47 mod 23, which is the index into NifLetters.
            do
            {
                r = r2 / 24;
                r2 = r2 - (24 * r);
                n2 = n2 + r2;
                r2 = r;
            } while (r != 0);
            r = n2 / 23;
            r = n2 - (23 * r);

            return DefaultRegexDefinitions.NifLetters.Substring(r, 1);
        }
    }
}
