/*
 * A text view tied to an AppContext2, keeping its own reference to the context. Notify has an
 * empty body and the virtual Process is left for subclasses to override; static helpers merge
 * flags and return the BMP format.
 */
namespace App.Ui {
    public class ImageHelper : CustomTextView {
        private Core.AppContext2 context;
        
        public ImageHelper(Core.AppContext2 context) : 
                base(context) {
            this.context = context;
        }
        
        public void Notify(int value) {
        }
        
        public virtual void Process(Core.TextValue item, int index) {
        }
        
        [System.Security.SecuritySafeCritical]
        internal static Core.Flag Combine(Core.Flag first, Core.Flag second, int key1, int key2) {
            // Bitwise OR, so a flag set in either input stays set.
            return (first | second);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Imaging.ImageFormat GetImageFormat(int key1, int key2) {
            return System.Drawing.Imaging.ImageFormat.Bmp;
        }
    }
}
