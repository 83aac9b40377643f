/*
 * Routes named requests to actions on a shared list of ArchiveReader entries and keeps static
 * state that all instances share: Host, Store, Collection, Handler and the enable flags.
 * HandleRequest checks the request against string-table labels in a fixed order and runs only the
 * first branch that matches. Nine of its ten branches do nothing until Initialize has set Host.
 * FindItem picks an entry by channel and node keys taken from the parameters, and Release settles
 * an entry and removes it. PrepareState may call Register, which attaches a binding handler and
 * then calls ProcessQueue.
 */
using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal partial class LedgerWriter : ControlBase
	{
		/// <summary>
		/// Each branch returns after it runs, so a request that matches several labels is handled
		/// only by the earliest one. A request that matches none falls through and nothing happens.
		/// </summary>
		private void HandleRequest(Resource request, ActionParams parameters)
		{
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(request, StringTable2.LabelText, 787, 826), '\u0013', 27))
			{
				// Unlike the other branches, this one does not check Host before calling
				// PrepareState and Load.
				this.PrepareState();
				this.Load(parameters);
				return;
			}
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(request, StringTable2.PlaceholderText, 164, 141), '<', 52) || MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(request, StringTable2.ErrorText, 656, 697), 'ȵ', 573))
			{
				// Process needs Host for its slot and parameters for its keys. If either is null,
				// the branch returns without sending anything.
				if ((object)LedgerWriter.Host != null && (object)parameters != null)
				{
					NativeBridge2.SendLong(1000L, 'Ő', 274);
					Resource primary = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(3, 450917135, null, null), 70, '\u0017'), 'ş', 356);
					Resource secondary = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(2, null, 1138035608), 890, '̫'), 'ǧ', 476);
					Flag option = ContainerHelpers.Lookup<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(2, 450917354, null, null), 811, 'ͺ'), 852, 883);
					// Only the primary key is required here; secondary and option are passed on
					// whatever their lookups returned.
					if ((object)primary != null)
					{
						this.Process(Latches.GetSlot(PageWindow.ToHost<ControlBase>(LedgerWriter.Host, 845, 893)), primary, secondary, option);
					}
				}
				return;
			}
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(request, StringTable2.WarningText, 906, 931), 'ϐ', 984))
			{
				this.PrepareState();
				if ((object)LedgerWriter.Host != null)
				{
					// FindItem returns null when no entry matches, and then nothing is visited.
					ArchiveReader reader = this.FindItem(parameters);
					if (reader != null)
					{
						this.VisitNode(reader, Latches.GetSlot(PageWindow.ToHost<ControlBase>(LedgerWriter.Host, 292, 276)));
					}
				}
				return;
			}
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(request, StringTable2.SuccessText, 802, 779), 'Ŵ', 380))
			{
				this.PrepareState();
				if ((object)LedgerWriter.Host != null)
				{
					ArchiveReader reader = this.FindItem(parameters);
					if (reader != null)
					{
						Flag cancelling = reader.Cancelling;
						// When HasFlag reports true for cancelling, that value is used as it is.
						// Otherwise it is combined through AndFlags with the flag selected from
						// ConfirmCancel.
						Flag confirm = PageWindow.HasFlag(cancelling, 'ľ', 334) ? cancelling : ItemViewer.AndFlags(cancelling, ProtocolHelpers.SelectByFlag(StringTable2.ConfirmCancel, 491, 'ǡ'), 'θ', 1012);
						// A true result shows the cancel prompt and leaves the entry untraversed;
						// only a false result goes on to TraverseNode.
						if (MiscUtilities.ConvertToBool(confirm, 'È', 192))
						{
							PageBuilder.ShowLicense(Dispatcher.EndpointComparer.CastTarget<ControlBase>(LedgerWriter.Host, '͚', 824), Dispatcher.EndpointComparer.ResolveValue<Binding>(StringDecoder.ResolveProvider<ControlBase>(this, 108, '\u0010'), StringTable.Keys.CancelPrompt, 80, 82));
						}
						else
						{
							this.TraverseNode(reader, Latches.GetSlot(PageWindow.ToHost<ControlBase>(LedgerWriter.Host, 43, 27)));
						}
					}
				}
				return;
			}
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(request, StringTable2.NoticeText, 685, 644), '̍', 773))
			{
				if ((object)LedgerWriter.Host != null)
				{
					ArchiveReader reader = this.FindItem(parameters);
					if (reader != null)
					{
						// Unlike the next branch, this one hands the entry to HandleAction with a
						// true state and leaves it in the list.
						this.HandleAction(reader, ControlHost.ResolveState(true, 40, 7));
					}
				}
				return;
			}
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(request, StringTable2.ReasonText, 833, 872), 'κ', 946))
			{
				if ((object)LedgerWriter.Host != null)
				{
					Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(2, 450917134, null, null), 1013, 'Τ'), 'ό', 1015);
					Flag linked = ContainerHelpers.Lookup<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, 'd', 649111252, 0), 918, 'χ'), 42, 13);
					ArchiveReader reader = this.FindItem(parameters);
					if (reader != null)
					{
						// The eligibility test is true only when the mode is Queued, Fading,
						// Opened or Resolved; Ready, Pending, Empty and other modes make it false.
						Flag relink = PageWindow.HasFlag(linked, 'ʋ', 763) ? linked : linked & ControlHost.ResolveState(reader.Mode == ErrorCodes.ItemState.Queued || reader.Mode == ErrorCodes.ItemState.Fading || reader.Mode == ErrorCodes.ItemState.Opened || reader.Mode == ErrorCodes.ItemState.Resolved, 358, 329);
						// There are three outcomes. A relink marks the entry linked and keeps it.
						// Linked but not relinked runs Finish, then releases with true. Neither
						// releases with false.
						if (relink)
						{
							reader.IsLinked = (Flag)true;
							this.HandleAction(reader, (Flag)true);
						}
						else if (linked)
						{
							// Finish runs before Release, so it still sees the entry while it is
							// in the list.
							CodeEmitter.Finish(reader);
							this.Release(reader, (Flag)true);
						}
						else
						{
							this.Release(reader, (Flag)false);
						}
					}
					// The reset notice goes out whenever Host is set, even when no matching entry
					// was found.
					LedgerWriter.NotifyReset();
				}
				return;
			}
			if (request.Matches(StringTable2.DebugText))
			{
				if ((object)LedgerWriter.Host != null)
				{
					ArchiveReader reader = this.FindItem(parameters);
					if (reader != null)
					{
						this.EnsureState(reader);
					}
				}
				return;
			}
			if (request.Matches(StringTable2.HintText))
			{
				if ((object)LedgerWriter.Host != null)
				{
					this.ResetAll();
				}
				return;
			}
			if (request.Matches(StringTable2.CaptionText))
			{
				if ((object)LedgerWriter.Host != null)
				{
					this.ProcessAll();
				}
				return;
			}
			if (request.Matches(StringTable2.TooltipText))
			{
				if ((object)LedgerWriter.Host != null)
				{
					this.ProcessAndFinish();
				}
				return;
			}
			if (request.Matches(StringTable2.InfoText))
			{
				// Both flags are read from parameters before Host is checked, so these lookups run
				// even when Schedule will not.
				Flag first = parameters.GetFlag((Resource)Dispatcher.StringTable.DecodeName(5, 450917357, null, null));
				Flag second = parameters.GetFlag((Resource)StringTables.DecodeString(6, 59370140, '\u00AD', 3));
				if ((object)LedgerWriter.Host != null)
				{
					this.Schedule(first, second);
				}
			}
		}

		/// <summary>
		/// Builds the channel and node keys outside the lock, then scans entries under syncRoot and
		/// returns the first match or null. Callers can get a null result when the list is empty or
		/// no entry has both keys.
		/// </summary>
		private ArchiveReader FindItem(ActionParams g)
		{
			Resource channelKey = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(g, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(0, 450917132, null, null), 897, 'ϐ'), '°', 139);
			Resource nodeKey = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(g, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035610), 565, 'ɤ'), 'Α', 938);
			ContainerHelpers.Lookup<ActionParams, Resource>(g, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(6, '²', 6, 1054164119), 0, 'Q'), 655, 680);
			lock (LedgerWriter.syncRoot)
			{
				for (int index = 0; index < LedgerWriter.entries.GetCount(); index++)
				{
					ArchiveReader entry = LedgerWriter.entries.GetAt(index);
					Flag exists = ControlHost.ResolveState(entry != null, 884, 859);
					// Null entries are excluded by exists. The node comparison on the next line
					// runs only when sameChannel is true, because && short-circuits.
					Flag sameChannel = PageWindow.HasFlag(exists, '͛', 811) ? exists : ItemViewer.AndFlags(exists, SocketHelpers.Query<object, Resource>(entry.Channel, channelKey, 330, 355), 'ɵ', 569);
					if (sameChannel && entry.FindNode().Matches((object)nodeKey))
					{
						return entry;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Ready and Pending entries are moved straight to Empty; every other mode goes through
		/// HandleAction with ba. The entry is then removed if the list still holds it, so a second
		/// call for the same entry finds it absent and skips the removal.
		/// </summary>
		private void Release(ArchiveReader g, Flag ba)
		{
			lock (LedgerWriter.syncRoot)
			{
				if (g.Mode == ErrorCodes.ItemState.Ready || g.Mode == ErrorCodes.ItemState.Pending)
				{
					g.Advance(ErrorCodes.ItemState.Empty, ControlHost.ResolveState(true, 630, 601));
				}
				else
				{
					this.HandleAction(g, ba);
				}
				if ((object)LedgerWriter.entries != null && LedgerWriter.entries.Contains(g))
				{
					LedgerWriter.entries.Remove(g);
				}
			}
		}

		/// <summary>
		/// Host is static, so each call to Initialize points the shared Host at the latest
		/// instance. Store is disabled and the Collection flag cleared before Host is set.
		/// </summary>
		public override void Initialize()
		{
			this.state = new Interop.Dispatcher();
			LedgerWriter.Store = ContentPage.QueryValue<string, string, Factory>((Factory)Worker.Core<ControlBase, Resource>(this, EndpointParser.ConvertFromString<string>(Context2.StoreName, 279, 'ņ'), 630, 557), Dispatcher.RequestComparer.GetLabel(890, 837), NativeBridge.DecodeString(1, 1286139425, null), 582, 'Ɇ');
			LedgerWriter.Store.SetEnabled(false);
			LedgerWriter.Collection = MainPage.ResolveValue<CollectionSource, Resource>((CollectionSource)Worker.Core<ControlBase, Resource>(this, EndpointParser.ConvertFromString<string>(Context2.CollectionName, 430, 'ǿ'), 554, 625), CollectionSource.Default, LedgerWriter.DefaultKey, 127, '!');
			WidgetHelpers.SendFlag<Collection>(LedgerWriter.Collection, false, 'ʫ', 767);
			this.configuration = (IStatusReporter)base.FindService(EndpointParser.ConvertFromString<string>(Context2.ReporterName, 237, '¼'));
			LedgerWriter.Host = this;
			// Host was just assigned this, which is not null, so Initialize(context) runs.
			if ((object)LedgerWriter.Host != null)
			{
				this.Initialize(LedgerWriter.Host.GetContext());
			}
			// The handler is applied only when IsInitialized and EnableReload are both true and
			// the host is not already latched.
			if ((bool)LedgerWriter.IsInitialized && (bool)StringTable2.EnableReload && !Latches.IsLatched((Context2)LedgerWriter.Host))
			{
				CodeEmitter.ApplyHandler((Context2)LedgerWriter.Host);
			}
		}

		private void PrepareState()
		{
			// Combines the host's latch state with a check that GetEnabled equals false. The
			// result decides whether a binding handler is registered.
			Flag state = Latches.GetState(Dispatcher.EndpointComparer.CastTarget<ControlBase>(this, 'ǅ', 423));
			Flag register = PageWindow.HasFlag(state, 'Ú', 170) ? state : ItemViewer.AndFlags(state, ChannelPair.AreEqual(LedgerWriter.GetEnabled(), ControlHost.ResolveState(false, 967, 1000), 524, 636), 'G', 11);
			if (register)
			{
				LedgerWriter.Register(ResourceTable.ValueLabel + StringTables.DecodeString(2, 59370208, 'Î', 10), StringTable2.RetryDelay);
			}
			// OnStarted runs whether or not registration happened.
			LedgerWriter.OnStarted();
		}

		/// <summary>
		/// Reads IsEnabled under syncRoot. ProcessQueue calls this while already holding the same
		/// lock, which works because C# lock (Monitor) is re-entrant on the same thread.
		/// </summary>
		private static Flag GetEnabled()
		{
			Flag result;
			lock (LedgerWriter.syncRoot)
			{
				result = LedgerWriter.IsEnabled;
			}
			return result;
		}

		/// <summary>
		/// Each of the three notify methods sends a ConfigSource with its own label to Host and
		/// does nothing when Host is null.
		/// </summary>
		internal static void NotifyReset()
		{
			if ((object)LedgerWriter.Host != null)
			{
				IoHelpers.Disconnect<ControlBase, ConfigSource>(LedgerWriter.Host, new ConfigSource(StringTable2.SummaryText), 926, 908);
			}
		}

		internal void NotifyStart()
		{
			if ((object)LedgerWriter.Host != null)
			{
				IoHelpers.Disconnect<ControlBase, ConfigSource>(LedgerWriter.Host, new ConfigSource(StringTable2.NoteText), 723, 705);
			}
		}

		internal void NotifyStop()
		{
			if ((object)LedgerWriter.Host != null)
			{
				IoHelpers.Disconnect<ControlBase, ConfigSource>(LedgerWriter.Host, new ConfigSource(StringTable2.DetailText), 455, 469);
			}
		}

		/// <summary>
		/// Closes Store only when it is open and clears Collection only when IsReady reports true.
		/// Both are null-checked first, so running before Initialize does nothing.
		/// </summary>
		private static void Shutdown()
		{
			if ((object)LedgerWriter.Store != null && LedgerWriter.Store.IsOpen())
			{
				LedgerWriter.Store.Close();
			}
			if ((object)LedgerWriter.Collection != null && StringTables.IsReady<Collection>(LedgerWriter.Collection, 498, 442))
			{
				LedgerWriter.Collection.Clear();
			}
		}

		/// <summary>
		/// Builds a result handle from Host, then replaces any previous Handler with a new
		/// BindingInfo whose source comes from g. The binding is added to Host under ba before
		/// ProcessQueue runs. Every step reads Host.
		/// </summary>
		private static void Register(Resource g, int ba)
		{
			ResultHandle handle = StartupForm.ResolveHandle<Context2, ConfigSource>(PageWindow.ToHost<ControlBase>(LedgerWriter.Host, 514, 562), 0, new ConfigSource(PageWindow.ToHost<ControlBase>(LedgerWriter.Host, 379, 331), StringTable2.HandlerTypeOne), ResultHandle.Empty, 647, 'ʛ');
			LedgerWriter.Handler = new BindingInfo();
			LedgerWriter.Handler.Source = InterfaceHolder.ConvertToOfResult<Resource>(g, 'Ʉ', 'ɇ');
			LedgerWriter.Handler.Count = StringTable2.InitialCount;
			// Uses |= so AutoUpdate is added without clearing options the new BindingInfo may
			// already carry.
			LedgerWriter.Handler.Options |= BindingInfo.AutoUpdate;
			LedgerWriter.Handler.Attach(PageWindow.ToHost<ControlBase>(LedgerWriter.Host, 204, 252), (Codec)(ResourceTable.ValueLabel + StringDecoder.LookupSecondary(3, 1186527144, 21)), (Codec)g, handle);
			LedgerWriter.Host.AddBinding(ba, LedgerWriter.Handler);
			LedgerWriter.ProcessQueue();
		}

		/// <summary>
		/// Under syncRoot, a flag derived from GetEnabled is tested. Only when it converts to true
		/// is the lock set and IsEnabled2 turned on; otherwise both stay as they were.
		/// </summary>
		private static void ProcessQueue()
		{
			lock (LedgerWriter.syncRoot)
			{
				if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(LedgerWriter.GetEnabled(), 476, 'ǖ'), 'ώ', 966))
				{
					LedgerWriter.SetLocked(ControlHost.ResolveState(true, 1020, 979));
					LedgerWriter.IsEnabled2 = (Flag)true;
				}
			}
		}
	}
}
