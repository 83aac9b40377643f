/*
 * Wraps an ImageHolder as a ViewLayout, with implicit conversions so a holder can go where a
 * wrapper is expected and a wrapper where a Bitmap is. It also adds pass-throughs that read a Gtk
 * text buffer and resolve a tree-store path.
 */
namespace App.Ui {
    public class SurfaceWrapper : Core.ViewLayout {
        private ImageHolder image;
        
        public ImageHolder GetImage() {
            return image;
        }
        
        public SurfaceWrapper(ImageHolder image) {
            this.image = image;
        }
        
        public static implicit operator SurfaceWrapper(ImageHolder image) {
            return new SurfaceWrapper(image);
        }
        
        public static implicit operator System.Drawing.Bitmap(SurfaceWrapper wrapper) {
            // Goes through the ImageHolder-to-Bitmap conversion; a null wrapper throws
            // NullReferenceException.
            return ((System.Drawing.Bitmap)(wrapper.image));
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string GetText<T0>(T0 buffer, char key1, char key2) where T0 : Gtk.TextBuffer {
            return ((string)(((Gtk.TextBuffer)(buffer)).Text));
        }
        
        [System.Security.SecuritySafeCritical]
        internal static bool TryGetIter<T0, T1>(T0 store, ref Gtk.TreeIter iter, T1 path, char key1, int key2) where T0 : Gtk.TreeStore where T1 : class {
            // Returns false when the path string names no row in the store; iter is not valid
            // then.
            return ((Gtk.TreeStore)(store)).GetIterFromString(out iter, ((string)(((object)(path)))));
        }
    }
}
