/*
 * Wraps a System.Drawing.Bitmap and converts to and from it implicitly, with a static cache of
 * holders keyed by path text. Resolve first asks the cache, then adds ResourceItem.BasePath to the
 * text unless it matches a fixed entry, then loads through FromFile and stores the first load.
 * Converting a holder back to a Bitmap returns what CloneImage gives for the stored bitmap, and
 * SaveTo writes that result.
 */
using App.Core;

namespace App.Ui
{
	public class ImageHolder
	{
		public enum DisplayMode : int
		{
			Primary = 0,
			Secondary = 1,
			Tertiary = 2
		}

		/// <summary>
		/// After clearing, every later Resolve misses the cache and loads from file again.
		/// </summary>
		public static void ResetCache()
		{
			Cache.Clear();
		}

        public System.Drawing.Bitmap Bitmap;

        public ImageHolder() {
        }
        public ImageHolder(System.Drawing.Bitmap b) {
            Bitmap = b;
        }
        /// <summary>
        /// The flag tells a picture loaded from a file; the holder keeps the bitmap either way.
        /// </summary>
        public ImageHolder(System.Drawing.Bitmap b, bool c) : this(b) {
        }
        /// <summary>
        /// Wraps the given reference without copying it; a null bitmap still gives a non-null
        /// holder.
        /// </summary>
        public static implicit operator ImageHolder(System.Drawing.Bitmap b)
        {
            ImageHolder e = new ImageHolder(b);
            return e;
        }
        public static implicit operator System.Drawing.Bitmap(ImageHolder b)
        {
            // Reads b.Bitmap, so converting a null holder throws NullReferenceException.
            System.Drawing.Bitmap e = (System.Drawing.Bitmap)SettingsStore.SettingsSnapshot.CloneImage<System.Drawing.Image>(b.Bitmap, '\u000C', 48);
            return e;
        }

        public void SaveTo(string b)
        {
            // The using block disposes the Bitmap produced by the implicit conversion once
            // ItemMenu.SaveImage returns.
            using (System.Drawing.Bitmap copy = this)
                ItemMenu.SaveImage<System.Drawing.Image, string>(copy, b, 'u', 51);
        }
        public static ImageHolder FromFile(string b, bool c)
        {
            return (ImageHolder)(System.Drawing.Bitmap)(object)ToolHost.LoadImage<string>(b, false, 299, 'ſ');
        }
        public static ImageHolder Resolve(TextValue b)
        {
            ImageHolder c = default(ImageHolder);
            // When ItemMenu.ApplyText accepts the text, it is replaced by EditorPanel.LoadText's
            // result before any cache lookup.
            if (ItemMenu.ApplyText<string, TextValue>(b, WidgetUtilities.ReadCachedString(null, 5, 752660501), 916, 898))
                b = EditorPanel.LoadText<TextValue>(b, 1, 17, 83);

            // The key is the text from SettingsPanel.ReadText; a hit returns the stored holder
            // itself, shared with every other caller.
            if (Cache != null && Cache.ContainsKey(SettingsPanel.ReadText<TextValue>(b, 412, 484)))
            {
                return Cache.Get(SettingsPanel.ReadText<TextValue>(b, 12, 116));
            }

            // Text that does not match the fixed entry gets ResourceItem.BasePath put in front of
            // it through ConcatValues.
            if (!ViewHelpers.ControlHelpers.Matches<TextValue, string>(b, SettingsStore.WidgetHelpers.DecodeEntry(null, 4, 1417214715), 'ǥ', 'Ə'))
            {
                b = EventBinder.ConcatValues<string, TextValue>(ResourceItem.BasePath, b, '̭', 793);
            }

            c = FromFile(SettingsPanel.ReadText<TextValue>(b, 692, 716), true);
            if (c == null)
                return null;

            // Only the first load for a key is stored, and a new holder around a bitmap copy is
            // returned; a load that is not stored is returned itself.
            if (Cache != null && !Cache.ContainsKey((string)b)) {
                Cache.Set((string)b, c);
                return new ImageHolder((System.Drawing.Bitmap)c);
            }
            return c;
        }
        public static object Lookup(ValueValidator b, int c)
        {
            return null;
        }
        /// <summary>
        /// Static and shared by all callers; ResetCache empties it and Resolve fills it.
        /// </summary>
        public static ColumnMap<string, ImageHolder> Cache = new ColumnMap<string, ImageHolder>();
    }
}
