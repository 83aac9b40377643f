namespace App.Core
{
    /// <summary>
    /// The names under which the pages (004_AppPages) use the default language (the Java
    /// Locale.getDefault and Locale.setDefault).
    /// </summary>
    public partial class LanguageTag
    {
        /// <summary>
        /// The default language (getDefault); callers cast it back with "as LanguageTag".
        /// </summary>
        public static object q()
        {
            return Default;
        }

        /// <summary>
        /// The code of the language as text (toString).
        /// </summary>
        public TextValue ToText()
        {
            return ToHandle();
        }

        /// <summary>
        /// Makes tag the default language (setDefault).
        /// </summary>
        public static void k(LanguageTag tag)
        {
            SetDefault(tag);
        }
    }
}
