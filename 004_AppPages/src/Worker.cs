/*
 * Groups four resources and a timestamp for one worker, and has an error slot that neither
 * constructor fills.
 */
namespace App.Pages {
    public partial class Worker {
        internal Resource Source;
        internal Resource Target;
        internal long Timestamp;
        internal Resource Owner;
        internal System.Exception Error;
        internal Resource Fallback;
        internal Worker(Resource source, Resource target, long timestamp, Resource owner, Resource fallback) {
            Source = source; Target = target; Timestamp = timestamp; Owner = owner; Fallback = fallback;
        }
        /// <summary>
        /// Assigns no fields, unlike the internal constructor above.
        /// </summary>
        public Worker () {
        }
    }
}
