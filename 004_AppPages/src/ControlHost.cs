/*
 * Initializes app settings from a ControlBase view of this host, then runs the inherited
 * initialization.
 */
using Interop;

namespace App.Pages
{
    internal sealed partial class ControlHost : LedgerWriter
    {
        public override void Initialize()
        {
            AppBootstrap.InitializeSettings(Dispatcher.EndpointComparer.CastTarget<ControlBase>(this, 'ʼ', 733));
            // The base initialization runs only after the settings call has returned.
            base.Initialize();
        }

        public ControlHost(ConfigSource source)
            : base(source)
        {
        }
    }
}
