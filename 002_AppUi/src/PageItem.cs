using System;
using System.Collections.Generic;
using System.IO;
using Gtk;

using App.Core;

namespace App.Ui
{
	/// <summary>
	/// One settings page entry: its option list comes from Content, with each item suffixed, and it
	/// keeps its widget, caption and event forwarder.
	/// </summary>
	public class PageItem
	{
		public RecordLoader.RecordKind Source;
		public string Id;
		public string Title;
		public string Location;
		public string Template;
		public string Address;
		public string Content;
		public List<string> Lines;
		public List<string> Items;
		public AppContext2 Provider;
		public bool IsReady;
		public object Data;
		public GridTable Context;
		private EventForwarder forwarder;
		public ValueButton Metadata;
		public Label Caption;
		
		private void LoadLines (string key, string suffix)
		{
			// With no address or content, Lines and Items stay null, and later calls such as
			// Resolve then have no list to search.
			if (Address == null || Content == null)
				return;
			
			Lines = ResourceItem.Parser.SplitLines (ParseException.ReplaceText<string, string, string> (Address, SettingsStore.WidgetHelpers.DecodeEntry (null, 5, 1417214623), ImageTreeView.ToggleCell.ConcatStrings<string, string> (suffix, SettingsStore.WidgetHelpers.DecodeEntry (null, 4, 1417214715), 579, 533), '\u0350', 840));
			
			// Lines that start with the marker prefix are replaced by the value looked up under
			// the key; all other lines are kept as they are.
			for (int index = 0; index < Lines.Count; index++) {
				if (SettingsPanel.HasPrefix<string, string> (Lines[index], ImageTreeView.ResolveString (null, 1363255075, null, 3), 426, '\u01A4'))
					Lines[index] = SettingsPanel.ReadText<TextValue> (RowBinding.FindByKey<ResourceItem, string, TextValue> (ImageView.ResolveAs<AppContext2> (new MainWindow4 (), '\u0176', 354), Lines[index], CheckButtonView.ReadText<string> (key, 459, 426), 165, '\u00A7'), 590, 566);
			}
			
			Items = ResourceItem.Parser.SplitLines (Content.Replace (SettingsStore.WidgetHelpers.DecodeEntry (null, 4, 1417214622), suffix + SettingsStore.WidgetHelpers.DecodeEntry (null, 0, 1417214719)));
		}
		
		public PageItem (RecordLoader.RecordKind source, string id, string title, string location, string template, string address, string content, string key, string suffix)
		{
			Source = source;
			Id = id;
			Title = title;
			Location = location;
			Template = template;
			Address = address;
			Content = content;
			LoadLines (key, suffix);
		}
		
		public PageItem (AppContext2 provider)
		{
		}
		
		/// <summary>
		/// Only entries of the default record kind preselect a stored value; every other kind
		/// returns at once.
		/// </summary>
		public void Resolve ()
		{
			if (Source != default (RecordLoader.RecordKind))
				return;
			
			// Data must hold the CustomComboBox built for this entry, otherwise the cast throws.
			var combo = (CustomComboBox)Data;
			string value = SettingsPanel.ReadText<TextValue> (RecordLoader.GetSettingsStore (Provider).GetText (Id, CheckButtonView.ReadText<string> (Template, 702, 735)), 413, 485);
			
			// If the stored text is not among the items, IndexOf gives -1 and the current
			// selection is left unchanged.
			int index = Items.IndexOf (value);
			if (index >= 0)
				combo.SelectedIndex = index;
		}
		
		public void SetEventHandler (EventForwarder handler)
		{
			forwarder = handler;
		}
		
		/// <summary>
		/// Needs SetEventHandler to have been called first; otherwise forwarder is null.
		/// </summary>
		internal void OnEvent (object sender, EventArgs e)
		{
			WidgetException.RaiseEvent<object, EventArgs, EventHandler> (forwarder.Handler, sender, e, 284, '\u012D');
		}
		
		/// <summary>
		/// Location is updated even before a caption label exists, so a label created later can
		/// still read it.
		/// </summary>
		public void SetLabel (string location)
		{
			Location = location;
			if (Caption != null)
				SettingsPanel.SetLabelText<string, Label> (Caption, location, 256, 286);
		}
		
		[System.Security.SecuritySafeCritical]
		internal static long GetStreamLength<T0> (T0 stream, short check, int seed) where T0 : Stream
		{
			return stream.Length;
		}
		
		[System.Security.SecuritySafeCritical]
		internal static Resolver ResolveOwner<T0> (T0 owner, int check, int seed) where T0 : AppContext2
		{
			object resolved = owner.GetResolver ();
			return resolved as Resolver;
		}
		
		[System.Security.SecuritySafeCritical]
		internal static Gdk.EventButton GetEventButton<T0> (T0 args, short check, int seed) where T0 : ButtonReleaseEventArgs
		{
			return args.Event;
		}
		
		[System.Security.SecuritySafeCritical]
		internal static bool GetActive<T0> (T0 button, int check, int seed) where T0 : ToggleButton
		{
			return button.Active;
		}
		
		[System.Security.SecuritySafeCritical]
		internal static void InitGtk (int check, int seed)
		{
			Application.Init ();
		}
		
		public class EventForwarder
		{
			public EventHandler Handler;
			
			public EventForwarder (EventHandler handler)
			{
				Handler = handler;
			}
			
			[System.Security.SecuritySafeCritical]
			internal static void Invoke<T0> (T0 action, int check, int seed) where T0 : class
			{
				((System.Action)(object)action) ();
			}
			
			[System.Security.SecuritySafeCritical]
			internal static void h<T0, T1> (T1 button, T0 handler, int check, int seed) where T0 : class where T1 : Button
			{
				button.Clicked += (EventHandler)(object)handler;
			}
			
			[System.Security.SecuritySafeCritical]
			internal static void MoveWindow<T0> (T0 window, int x, int y, int check, short seed) where T0 : Gtk.Window
			{
				window.Move (x, y);
			}
			
			[System.Security.SecuritySafeCritical]
			internal static void PackWidget<T0, T1> (T1 box, T0 child, bool expand, bool fill, uint padding, short check, int seed) where T0 : Widget where T1 : Box
			{
				box.PackStart (child, expand, fill, padding);
			}
			
			[System.Security.SecuritySafeCritical]
			internal static void DestroyWidget<T0> (T0 widget, char check, char seed) where T0 : Gtk.Object
			{
				widget.Destroy ();
			}
			
			[System.Security.SecuritySafeCritical]
			internal static void SetButtonLabel<T0, T1> (T0 button, T1 label, char check, char seed) where T0 : Button where T1 : class
			{
				button.Label = (string)(object)label;
			}
			
			[System.Security.SecuritySafeCritical]
			internal static Pango.FontDescription ParseFont<T0> (T0 text, short check, char seed) where T0 : class
			{
				return Pango.FontDescription.FromString ((string)(object)text);
			}
		}
	}
}
