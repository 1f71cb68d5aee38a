namespace Ralrolio.Core.Infraestructure.Validation
{
    /// <summary>
    /// Clase para centralizar las definiciones de validacion mediante regex
    /// </summary>
    public static class DefaultRegexDefinitions
    {    
        /// <summary>
        /// Keep this string in sync with the character classes in NifRegex and NieRegex.
        /// </summary>
        public const string NifLetters = "TRWAGMYFPDXBNJZSQVHLCKE";

        /// <summary>
        /// The alternation splits the whole pattern, so ^ anchors only the first branch and $ only
        /// the second.
        /// </summary>
        public const string NifRegex = @"^[0-9]{1,8}[TRWAGMYFPDXBNJZSQVHLCKE]|[KLM][0-9]{1,7}[TRWAGMYFPDXBNJZSQVHLCKE]$";

        /// <summary>
        /// regex NIE
        /// </summary>
        public const string NieRegex = @"[X][0-9]{1,8}[TRWAGMYFPDXBNJZSQVHLCKE]|[XYZ][0-9]{1,7}[TRWAGMYFPDXBNJZSQVHLCKE]$";
        /// <summary>
        /// regex CIF
        /// </summary>
        public const string CifRegex = @"^[A-HJ-NP-SUVW][0-9]{1,7}[0-9A-J]$";

        /// <summary>
        /// regex Cuenta de Cotización
        /// </summary>
        public const string CuentaCotizacionRegex = @"[0-9]{7}$";

        /// <summary>
        /// Telefono
        /// </summary>
        public const string PhoneRegex = @"^[0-9]{0,13}$";
    }
}
