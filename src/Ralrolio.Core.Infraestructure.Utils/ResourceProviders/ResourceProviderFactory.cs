namespace Ralrolio.Core.Infraestructure.Utils.ResourceProviders
{
    using System.Resources;

    /// <summary>
    /// Gives the translated texts of the library's labels
    /// </summary>
    public static class ResourceProviderFactory
    {
        private static readonly ResourceManager labels = new ResourceManager(typeof(ResourceProviderFactory));

        /// <summary>
        /// Translates a label for the current UI culture
        /// </summary>
        /// <param name="label">Name of the label, or of a property</param>
        /// <returns>The text of the label, or the label itself when it has no text</returns>
        public static string TranslateLabel(string label)
        {
            return labels.GetString(label) ?? label;
        }
    }
}
