/*
 * Wraps a language code string and keeps three shared static tags, Invariant, Default and Current.
 * The static constructor seeds all three with the type's own name, and the setters replace them.
 */
using System.Globalization;

namespace App.Core
{
    public partial class LanguageTag
    {
        public string Code;

        public static LanguageTag Invariant;
        public static LanguageTag Default;
        public static LanguageTag Current;

        private string nativeName;

        public LanguageTag(string code)
        {
            Code = code;
        }

        /// <summary>
        /// Returns whatever SetCurrent last stored, or the static-constructor seed if SetCurrent
        /// was never called.
        /// </summary>
        public static LanguageTag GetCurrent()
        {
            return Current;
        }

        public static LanguageTag FromCultureInfo()
        {
            RegionProvider.GetCurrentRegion(52, 96);
            CultureInfo culture = MemoryBuffer.GetCulture(236, 'Æ');
            // Takes the name and NativeName from the same culture object, and caches NativeName in
            // the private field that no other member sets.
            return new LanguageTag(SyncHelper.GetCultureName<CultureInfo>(culture, 'N', 105)) { nativeName = culture.NativeName };
        }

        public TextValue ToHandle()
        {
            return new TextValue(Code);
        }

        public TextValue AsHandle()
        {
            return (TextValue)Code;
        }

        public static void SetDefault(LanguageTag tag)
        {
            Default = tag;
        }

        public static void SetCurrent(LanguageTag tag)
        {
            Current = tag;
        }

        static LanguageTag()
        {
            Invariant = new LanguageTag(typeof(LanguageTag).Name);
            Default = new LanguageTag(typeof(LanguageTag).Name);
            Current = new LanguageTag(typeof(LanguageTag).Name);
        }
    }
}
