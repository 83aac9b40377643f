namespace App.Pages {
    public class Worker {
        internal Interop.Resource Source;
        internal Interop.Resource Target;
        internal long Timestamp;
        internal Interop.Resource Owner;
        /// <summary>
        /// Starts null and is never set by either constructor, so it stays null until something
        /// assigns it after construction.
        /// </summary>
        internal System.Exception Error;
        internal Interop.Resource Fallback;
        internal Worker(Interop.Resource source, Interop.Resource target, long timestamp, Interop.Resource owner, Interop.Resource fallback) {
            Source = source; Target = target; Timestamp = timestamp; Owner = owner; Fallback = fallback;
        }
        /// <summary>
        /// Leaves every field at its default: null resources and a zero timestamp.
        /// </summary>
        public Worker () {
        }
    }
}
