namespace App.Core
{
    public partial class StreamWrapper
    {
        /// <summary>
        /// The wrapped stream.
        /// </summary>
        private System.IO.Stream v;

        /// <summary>
        /// Non-zero sends reads through Extensions.ReadBlock.
        /// </summary>
        private int t;

        /// <summary>
        /// True swallows read failures other than timeouts.
        /// </summary>
        private bool u;

        /// <summary>
        /// Flushed before the wrapped stream is released.
        /// </summary>
        private System.IO.Stream bv;
    }
}
