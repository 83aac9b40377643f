/*
 * Routes an incoming request argument to a page action and keeps the shared ClientPool session
 * state in step with it. BuildRequest compares a value computed from the argument against a chain
 * of error-code values. On the first match it saves footer state, builds a widget with a resolved
 * resource, clears the session, or starts, stops, processes or releases the ClientPool's pending
 * table. Several branches pick between two string-table keys depending on ClientPool.IsCanceled.
 * The session helpers guard against a missing pool, then replace, fill or flush ClientPool.Pending
 * before calling into the pool through its IPresenter interface.
 */
using System;
using Gtk;
using Gdk;
using System.Net.Http;
namespace App.Pages
{
		public partial class ClientRouter : BaseWindow
		{
				/// <summary>
				/// The menu is built from the refreshable before the base window handles it, and
				/// the base result is returned unchanged.
				/// </summary>
				public override Flag HandleRequest (Contracts.IRefreshable refreshable)
				{
						this.BuildMenu (refreshable);
						return base.HandleRequest (refreshable);
				}

				/// <summary>
				/// Branches are tested top to bottom and only the first match runs; the result is
				/// false only when no branch matches.
				/// </summary>
				internal Flag BuildRequest (Contracts.Argument argument)
				{
						bool handled = false;
						// The Code4 branch creates a footer panel and saves it against
						// ActiveContext instead of building a widget.
						if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 691, 759) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code4, 768, 890)) {
								Interop.ConfigSource footer = CreateFooterPanel ();
								this.SaveState (ActiveContext, footer);
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 116, 48) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code5, 674, 728)) {
								Resource text;
								// The title key comes from IsCanceled passed through SelectByFlag
								// and ConvertToBool: lr when the result is true, lo otherwise.
								if (MiscUtilities.ConvertToBool (ProtocolHelpers.SelectByFlag (ClientPool.IsCanceled, 864, '\u036A'), 'Ʀ', 430)) {
										text = Dispatcher.EndpointComparer.ResolveValue<Interop.Binding> (StateMachineHelpers.ResolveHandle<Interop.Context2> (ActiveContext, 498, 413), StringTable.Keys.lr, 772, 774);
								} else {
										text = Dispatcher.EndpointComparer.ResolveValue<Interop.Binding> (StateMachineHelpers.ResolveHandle<Interop.Context2> (ActiveContext, 804, 843), StringTable.Keys.lo, 97, 99);
								}
								// No extra resource is passed, so the last BuildWidget argument is
								// null.
								BuildWidget (ActiveContext, act, CodeConstants.ErrorCode.Code5, text, null);
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 468, 400) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code8, 5, 127)) {
								Resource text;
								// This branch has the same shape as Code5 but uses the qh and qb
								// keys.
								if (MiscUtilities.ConvertToBool (ProtocolHelpers.SelectByFlag (ClientPool.IsCanceled, 36, '.'), '˫', 739)) {
										text = Dispatcher.EndpointComparer.ResolveValue<Interop.Binding> (StateMachineHelpers.ResolveHandle<Interop.Context2> (ActiveContext, 700, 723), StringTable.Keys.qh, 449, 451);
								} else {
										text = Dispatcher.EndpointComparer.ResolveValue<Interop.Binding> (StateMachineHelpers.ResolveHandle<Interop.Context2> (ActiveContext, 868, 779), StringTable.Keys.qb, 118, 116);
								}
								BuildWidget (ActiveContext, act, CodeConstants.ErrorCode.Code8, text, null);
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 17, 85) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code26, 1001, 915)) {
								// Code26 has no alternative key and always resolves pz.
								BuildWidget (ActiveContext, act, CodeConstants.ErrorCode.Code26, Dispatcher.EndpointComparer.ResolveValue<Interop.Binding> (StateMachineHelpers.ResolveHandle<Interop.Context2> (ActiveContext, 569, 598), StringTable.Keys.pz, 1004, 1006), null);
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 956, 1016) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code117, 55, 77)) {
								// ClearSession may return early without building a config, but the
								// argument still counts as handled.
								ClearSession (ActiveContext);
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 773, 833) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code64, 847, 821)) {
								// Code64 toggles the session: a true condition calls StartSession,
								// otherwise StopSession. Both discard the current Pending table.
								if (MiscUtilities.ConvertToBool (ProtocolHelpers.SelectByFlag (ClientPool.IsCanceled, 221, '×'), 'Ȃ', 522)) {
										StartSession (ActiveContext);
								} else {
										StopSession (ActiveContext);
								}
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 176, 244) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code66, 1004, 918)) {
								// ProcessEntries runs only when the condition holds, yet handled
								// is set either way, so the argument is consumed even when nothing
								// is done.
								if (MiscUtilities.ConvertToBool (ClientPool.IsCanceled, 'ñ', 249)) {
										ProcessEntries (ActiveContext);
								}
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 963, 903) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code67, 866, 792)) {
								if (MiscUtilities.ConvertToBool (ClientPool.IsCanceled, 'ó', 251)) {
										ReleaseState (ActiveContext);
								}
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 864, 804) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum> (CodeConstants.ErrorCode.Code105, 9, 115)) {
								BuildWidget (ActiveContext, act, CodeConstants.ErrorCode.Code105, Dispatcher.EndpointComparer.ResolveValue<Interop.Binding> (StateMachineHelpers.ResolveHandle<Interop.Context2> (ActiveContext, 653, 738), StringTable.Keys.aj, 564, 566), null);
								handled = true;
						} else if (DataLoadException.ComputeValue<Contracts.Argument> (argument, 207, 139) == Interop.Converter2.k (CodeConstants.ErrorCode.Code20)) {
								Resource label;
								// The negation means cr is used while the pool is not canceled and
								// cl once it is.
								if ((bool)!ClientPool.IsCanceled) {
										label = ((Interop.Context2)ActiveContext).q ().x (StringTable.Keys.cr);
								} else {
										label = ((Interop.Context2)ActiveContext).q ().x (StringTable.Keys.cl);
								}
								// The extra resource stays null unless StringTable2.IsLocal is
								// set, in which case the yj key is resolved.
								Resource extra = null;
								if (StringTable2.IsLocal) {
										extra = ((Interop.Context2)ActiveContext).q ().x (StringTable.Keys.yj);
								}
								BuildWidget (ActiveContext, act, CodeConstants.ErrorCode.Code20, label, extra);
								handled = true;
						} else if (argument.tt () == Interop.Converter2.k (CodeConstants.ErrorCode.Code71)) {
								BuildWidget (ActiveContext, act, CodeConstants.ErrorCode.Code71, ((Interop.Context2)ActiveContext).q ().x (StringTable.Keys.co), null);
								handled = true;
						} else if (argument.tt () == Interop.Converter2.k (CodeConstants.ErrorCode.Code15)) {
								Resource title;
								if ((bool)!ClientPool.IsCanceled) {
										title = ((Interop.Context2)ActiveContext).q ().x (StringTable.Keys.bc);
								} else {
										title = ((Interop.Context2)ActiveContext).q ().x (StringTable.Keys.bs);
								}
								BuildWidget (ActiveContext, act, CodeConstants.ErrorCode.Code15, title, null);
								handled = true;
						} else if (argument.tt () == Interop.Converter2.k (CodeConstants.ErrorCode.Code22)) {
								AttachContent (ActiveContext);
								handled = true;
						}
						// Returns false when none of the codes matched.
						return (Flag)handled;
				}

				/// <summary>
				/// Builds a fresh ConfigSource, fills it and hands it to the context. If Latches.cx
				/// returns null it only binds a null title and stops.
				/// </summary>
				public virtual void ClearSession (Contracts.Context context)
				{
						// Casting to object makes this a plain reference check that ignores any ==
						// overload on the returned type.
						if ((object)Latches.cx (context) == null) {
								CodeEmitter.BindTitle (context, null);
								return;
						}
						Interop.ConfigSource config = CreateContext2 ();
						ControlHelpers.BindObject<Resource, Interop.ConfigSource> (config, Interop.ConfigSource.g, 167, 'É');
						MainWindow.Attach<Resource, Interop.ConfigSource> (config, EndpointParser.ConvertFromString<string> (StringDecoder2.DecodeString (1479466998, 7, typeof(HelperBase)), 56, 'i'), 234, 221);
						// DefaultKey is written under both the V and m members of the new config.
						ControlHost.WriteMessage<object, string, Interop.ConfigSource> (config, Interop.ConfigSource.V, DefaultKey, 720, 737);
						ControlHost.WriteMessage<object, string, Interop.ConfigSource> (config, Interop.ConfigSource.m, DefaultKey, 728, 745);
						config.v (Dispatcher.StringTable.DecodeLabel (7, '\u001C', 14, 1054164688), false);
						context.dd (config);
				}

				/// <summary>
				/// This is static and reads the static ActiveContext, so it does not depend on any
				/// instance.
				/// </summary>
				internal static Interop.ConfigSource CreateContext2 ()
				{
						return new Interop.ConfigSource (StringDecoder3.AcquireValue<Contracts.Context> (ActiveContext, 73, 2), StringTable2.DefaultTypeRef);
				}

				/// <summary>
				/// Enables every ledger entry when the combined flag is true, then always enqueues
				/// a refresh on ActiveContext.
				/// </summary>
				private static void ApplyFlags (Flag flag, Flag refresh)
				{
						Flag combined;
						// When HasFlag accepts the flag it is used as is; otherwise it is ANDed
						// with entries != null, which keeps the loop below off a null list on that
						// path.
						if (PageWindow.HasFlag (flag, '˛', 683)) {
								combined = flag;
						} else {
								combined = ItemViewer.AndFlags (flag, ControlHost.ResolveState (LedgerWriter.entries != null, 741, 714), 'ʔ', 728);
						}
						if (MiscUtilities.ConvertToBool (combined, '\u0301', 841)) {
								for (int index = 0; index < LedgerWriter.entries.j (); index++) {
										LedgerWriter.entries.v (index).IsEnabled = ControlHost.ResolveState (true, 723, 764);
								}
						}
						// Enqueue runs whether or not any entries were enabled.
						CodeEmitter.Enqueue ((Interop.Context2)ActiveContext, (Flag)false, refresh);
				}

				/// <summary>
				/// A new CodeEmitter is created for each call and dispatches the resource resolved
				/// from the be key.
				/// </summary>
				internal virtual void Initialize (Contracts.Context context, Flag flag)
				{
						CodeEmitter emitter = new CodeEmitter ();
						emitter.Dispatch (context, flag, Dispatcher.EndpointComparer.ResolveValue<Interop.Binding> (StateMachineHelpers.ResolveHandle<Interop.Context2> (context, 224, 143), StringTable.Keys.be, 478, 476), (Flag)false);
				}

				/// <summary>
				/// Does nothing when there is no pool. Otherwise it marks IsCanceled true and
				/// replaces Pending, dropping any earlier entries.
				/// </summary>
				private static void StartSession (Contracts.Context context)
				{
						if (ClientPool == null) {
								return;
						}
						ClientPool.IsCanceled = ControlHost.ResolveState (true, 981, 1018);
						ClientPool.Pending = new Interop.ClientTable<int, int> ();
						((Contracts.IPresenter)ClientPool).q ();
				}

				/// <summary>
				/// For each index up to Clients.j(), reads an ArchiveReader from ClientPool and
				/// records its Index in Pending as both key and value.
				/// </summary>
				private static void ProcessEntries (Contracts.Context context)
				{
						if (Clients == null) {
								return;
						}
						for (int index = 0; index < Clients.j (); index++) {
								ArchiveReader entry = (ArchiveReader)((Interop.Accessor<Resource, object>)(Interop.PropertyBag)EndpointParser.ComputeResult<Contracts.ICalculator> (ClientPool, index, 868, 820)).c (EndpointParser.ConvertFromString<string> (Dispatcher.StringTable.DecodeLabel (6, '\u0095', 11, 1054164684), 321, 'Đ'));
								// Pending.u is skipped whenever Pending.d returns true for that
								// index, so an index is not stored again.
								if (ClientPool != null && !ClientPool.Pending.d (entry.Index)) {
										ClientPool.Pending.u (entry.Index, entry.Index);
								}
						}
						((Contracts.IPresenter)ClientPool).q ();
				}

				/// <summary>
				/// Calls Pending.s on the current table, then passes the pool to FlushState. This
				/// path is skipped when Clients is null.
				/// </summary>
				private static void ReleaseState (Contracts.Context context)
				{
						if (Clients == null) {
								return;
						}
						ClientPool.Pending.s ();
						NativeBridge2.FlushState<Contracts.IPresenter> (ClientPool, 'r', 68);
				}

				/// <summary>
				/// Mirrors StartSession: with a pool present it sets IsCanceled false and starts an
				/// empty Pending table.
				/// </summary>
				private static void StopSession (Contracts.Context context)
				{
						if (ClientPool == null) {
								return;
						}
						ClientPool.IsCanceled = ControlHost.ResolveState (false, 752, 735);
						ClientPool.Pending = new Interop.ClientTable<int, int> ();
						((Contracts.IPresenter)ClientPool).q ();
				}
		}
}
