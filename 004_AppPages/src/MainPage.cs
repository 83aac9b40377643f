/*
 * A page window built on FileBrowserWindow that fills its layout with a scrolled TreeStoreItem
 * list and shows itself through the shared TabbedWindow. Initialize calls Attach only when
 * StringTable2.IsFocused is false, and OnShow calls it only when it is true. The static generic
 * helpers at the end each forward to one member of their target; their key and salt arguments are
 * never read.
 */
using System;
using System.Security;
using Contracts;
using Gtk;
using Interop;

namespace App.Pages
{
	public partial class MainPage : FileBrowserWindow
	{
		/// <summary>
		/// Passed to ItemComparer.ProcessItems by Refresh2 after the base refresh has run.
		/// </summary>
		public TabbedWindow Host2;

		public MainPage() : base(new ConfigSource())
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			if (!StringTable2.IsFocused)
			{
				this.Attach(this);
			}
		}

		public override void BuildLayout(int mode)
		{
			Worker.Dispatch<IBufferSink>(new IBufferSink(this), mode, 143, 181);
			// CreateChild returns null here, so the build goes on to create a new TreeStoreItem
			// and store it in the static FileBrowserWindow.Window.
			FileBrowserWindow.Window = CreateChild();
			if (FileBrowserWindow.Window != null)
			{
				return;
			}
			FileBrowserWindow.Window = new TreeStoreItem(this);
			PageHelpers.SetWidgetName<string, Widget>(FileBrowserWindow.Window, StringDecoder.LookupPrimary(3, null, 1138035158), 'F', 0);
			StartupForm.ProcessItem<Dialog2>(FileBrowserWindow.Window, FileBrowserWindow.HistoryListId, 804, 812);
			// The list is wrapped in a scroll container whose policy is Always, then packed into
			// the box so that it expands and fills the space.
			ScrollContainer scrollContainer = new ScrollContainer(this);
			WidgetInitializer.SetScrollPolicy<ScrolledWindow>(scrollContainer, PolicyType.Always, 283, 333);
			scrollContainer.Add((Widget)FileBrowserWindow.Window);
			((Box)((Context)this).d).PackStart(scrollContainer, true, true, 1u);
		}

		public Dialog2 CreateChild()
		{
			return null;
		}

		public override void OnShow(ActionParams parameters)
		{
			if (MiscUtilities.ConvertToBool(ResourceTable.ToggleNine, 'F', 78))
			{
				ItemComparer.ApplyTextOptions<Contracts.Handle>(DispatchHelpers.ResolveHandle<Context>(this, 629, 619), Interop.TextLayout.Wrap.Default, Interop.TextLayout.Wrap.Default, '\u0010', 'Z');
			}
			// Host is assigned before InitializeSettings and base.OnShow run, so anything those
			// calls read through FileBrowserWindow.Host gets this page.
			FileBrowserWindow.Host = this;
			AppBootstrap.InitializeSettings(this);
			base.OnShow(parameters);
			((Gtk.Window)DispatchHelpers.ResolveHandle<Context>(this, 579, 605)).Title = (string)ResourceTable.AlternateLabel;
			if (StringTable2.IsFocused)
			{
				this.Attach(this);
			}
		}

		public override Flag OnPopulate(IRefreshable target)
		{
			// When blocked, the target is flushed and a resolved state is returned without calling
			// the base populate.
			if (StringTable2.IsBlocked)
			{
				ViewAdapter.Flush<IRefreshable>(target, 391, 425);
				return ControlHost.ResolveState(true, 207, 224);
			}
			return base.OnPopulate(target);
		}

		public override void Refresh2()
		{
			base.Refresh2();
			ItemComparer.ProcessItems<Context>(Host2, 141, 173);
		}

		public override void OnActivate(Context context)
		{
			// Activation always selects the first notebook page, index 0, whatever context is
			// passed.
			SocketHelpers.SetCurrentPage<Notebook>(TabbedWindow.Pages, 0, 531, 'ɶ');
		}

		public override void Detach()
		{
			MiscUtilities.MinimizeWindow<Gtk.Window>(((Context)TabbedWindow.Instance).e, '̢', '͝');
		}

		[SecuritySafeCritical]
		internal static void ProcessItem<T0>(T0 target, short key, int salt) where T0 : DialogWindow
		{
			target.ll();
		}

		[SecuritySafeCritical]
		internal static IValueSource2 ReadValue<T0>(T0 target, char key, short salt) where T0 : Context
		{
			// The direct cast throws InvalidCastException if po returns an object of another type.
			object value = target.po();
			return (IValueSource2)value;
		}

		[SecuritySafeCritical]
		internal static Resource ComputeResult<T0>(T0 target, int first, int second, short key, short salt) where T0 : Resource
		{
			IComparable<Resource> result = target.a(first, second);
			return (Resource)result;
		}

		[SecuritySafeCritical]
		internal static Collection ResolveValue<T0, T1>(T0 target, int index, T1 item, int key, char salt) where T0 : ResourceHost where T1 : Resource
		{
			// Uses as, so a result that is not a Collection comes back as null instead of
			// throwing.
			return target.d(index, item) as Collection;
		}

		[SecuritySafeCritical]
		internal static void DrainQueue<T0>(T0 target, short key, short salt) where T0 : Dispatcher2
		{
			target.y();
		}

		[SecuritySafeCritical]
		internal static void FlushBuffer<T0>(T0 target, bool flag, int key, char salt) where T0 : IContainerSource
		{
			target.yj(flag);
		}
	}
}
