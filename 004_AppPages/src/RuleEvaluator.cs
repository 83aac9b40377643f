/*
 * Evaluate creates a dispatcher around an empty action, sends it a decoded label, and then calls o
 * and x on it in that order. Prepare has an empty body.
 */
namespace App.Pages {
    internal sealed partial class RuleEvaluator : Interop.IChild {
        private static readonly Resource resource =  EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479466615, 0, typeof(LockedWorker)), 133, 'Ô');

        public override void Evaluate(Interop.Context2 context, Interop.ConfigSource config) {
            // The wrapped lambda is empty, so the action itself does nothing.
            Interop.Dispatcher2 dispatcher = new Interop.Dispatcher2(new Interop.ActionWrapper(() => { }));
            HelperBase.SendText<string, Interop.Dispatcher2>(dispatcher, Dispatcher.StringTable.DecodeLabel(3, 'Á', 11, 1054164037), 566, 'ɑ');
            dispatcher.o(Interop.Dispatcher2.c);
            dispatcher.x();
        }

        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        internal void Prepare(Interop.Context2 context) {
        }
    }
}
