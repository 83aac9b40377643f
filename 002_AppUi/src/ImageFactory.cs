namespace App.Ui {
    public class ImageFactory {
        public static ImageHolder LoadImage(Core.ResourceItem item, int index) {
            // The file path is built from Core.ResourceItem.s, a cached string and the entry
            // chosen by index. Image.FromFile throws when the file is missing or is not a valid
            // image. The holder gets a copy; the loaded bitmap is disposed.
            using (System.Drawing.Image loaded = System.Drawing.Image.FromFile(SettingsPanel.ReadText<Core.TextValue>(EventBinder.ConcatValues<string, Core.TextValue>(ImageTreeView.ToggleCell.ConcatStrings<string, string>(Core.ResourceItem.s, WidgetUtilities.ReadCachedString(null, 4, 752660500), 31, 73), Core.ResourceItem.g.c(index), 'Π', 916), 640, 760)))
                return new ImageHolder(((System.Drawing.Bitmap)(((ImageHolder)(((System.Drawing.Bitmap)(loaded)))))), true);
        }
        
        public class RenderHelper {
            public int Left;
            
            public byte[] Buffer;
            
            public int Top;
            
            public int Right;
            
            public int Bottom;
            
            public bool IsVisible;
            
            [System.Security.SecuritySafeCritical]
            internal static void ApplyFont<T0, T1>(T0 widget, T1 font, short key1, short key2) where T0 : Gtk.Widget where T1 : Pango.FontDescription {
                ((Gtk.Widget)(widget)).ModifyFont(((Pango.FontDescription)(font)));
            }
            
            [System.Security.SecuritySafeCritical]
            internal static string ReadAllText<T0>(T0 reader, short key1, short key2) where T0 : System.IO.TextReader {
                // This reads to the end of the reader, so a second call on the same reader returns
                // an empty string.
                return reader.ReadToEnd();
            }
            
            [System.Security.SecuritySafeCritical]
            internal static int GetSurfaceHeight<T0>(T0 surface, int key1, short key2) where T0 : Cairo.ImageSurface {
                return ((Cairo.ImageSurface)(surface)).Height;
            }
        }
    }
}
