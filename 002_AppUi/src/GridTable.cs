/*
 * Lays out widgets in a Gtk table one cell per call, wrapping a nested GridTable in a frame once
 * the app is initialized. It also adds thin typed pass-throughs to Gtk text, screen, window and
 * tree-toggle members.
 */
namespace App.Ui {
    public class GridTable : Gtk.Table {
        /// <summary>
        /// Row and column counts are cast to uint, so a negative count wraps to a huge value rather
        /// than failing here.
        /// </summary>
        public GridTable(int rows, int columns, bool homogeneous) : base(((uint)(rows)), ((uint)(columns)), homogeneous) {
            EditorPanel.SetBorderWidth<Gtk.Container>(this, 5u, 1004, 969);
        }
        
        /// <summary>
        /// The child fills one cell spanning columns left to left+1 and rows top to top+1; for left
        /// 2, top 0 that is columns 2–3, rows 0–1.
        /// </summary>
        public void AttachFrame(Gtk.Widget child, int left, int top) {
            // Only a nested GridTable gets a frame, and only after AppBootstrap reports
            // initialization; any other widget, or a grid before then, is attached directly.
            if ((child is GridTable) && AppBootstrap.IsInitialized) {
                Gtk.Frame frame = new Gtk.Frame();
                SearchBar.LayoutHelpers.AddOrRemoveWidget<Gtk.Container, Gtk.Widget>(frame, child, 352, 'Ŋ');
                // The frame, not the child, goes into the cell, with Fill in both directions and
                // no padding.
                WidgetHelpers2.WidgetBuilder.AttachWidget<Gtk.Table, Gtk.Widget>(this, frame, ((uint)(left)), ((uint)((left + 1))), ((uint)(top)), ((uint)((top + 1))), Gtk.AttachOptions.Fill, Gtk.AttachOptions.Fill, 0u, 0u, '\u0002', 49);
            }
            else {
                Attach(child, ((uint)(left)), ((uint)((left + 1))), ((uint)(top)), ((uint)((top + 1))));
            }
        }
        
        /// <summary>
        /// Inserts text at iter with every given tag applied; text must be a string or the cast
        /// throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void InsertTagged<T0, T1>(T0 buffer, ref Gtk.TextIter iter, T1 text, Gtk.TextTag[] tags, short key1, int key2) where T0 : Gtk.TextBuffer where T1 : class {
            ((Gtk.TextBuffer)(buffer)).InsertWithTags(ref iter, ((string)(((object)(text)))), tags);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static int ScreenHeight<T0>(T0 screen, char key1, int key2) where T0 : Gdk.Screen {
            return ((Gdk.Screen)(screen)).Height;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static int GetWidthRequest<T0>(T0 widget, char key1, short key2) where T0 : Gtk.Widget {
            return ((Gtk.Widget)(widget)).WidthRequest;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetTitle<T0, T1>(T1 window, T0 title, char key1, short key2) where T0 : class where T1 : Gtk.Window {
            ((Gtk.Window)(window)).Title = ((string)(((object)(title))));
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string GetPath<T0>(T0 args, char key1, short key2) where T0 : Gtk.ToggledArgs {
            // Returns the tree-path string of the row whose toggle changed.
            return ((string)(((Gtk.ToggledArgs)(args)).Path));
        }
    }
}
