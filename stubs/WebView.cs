using System;
using System.Collections.Generic;
using App.Core;

// Stand-in for the Android WebView, a web engine that Gtk# 2 does not have here: a read-only text
// view that shows the text of the pages given to it, keeps the pages it showed for going back, and
// reports a click on an address in the text. It lets the browser page (BrowserView) run; it renders
// no HTML, runs no script and loads no page by itself.
namespace Contracts
{
	/// <summary>
	/// The Android WebView without a web engine (Gtk# 2 has none here): a read-only text view that
	/// shows the text of the pages given to it, keeps the pages it showed for going back, and
	/// reports a click on an address in the text as an OpenRequest. A status line above the text
	/// shows SetStatus.
	/// </summary>
	public partial class Evaluable : Gtk.VBox
	{
		private static readonly System.Text.RegularExpressions.Regex AddressPattern = new System.Text.RegularExpressions.Regex(@"(https?|ftp)://[^\s""'<>]+", System.Text.RegularExpressions.RegexOptions.Compiled);

		private readonly Interop.Context2 owner;

		private readonly Gtk.Label status = new Gtk.Label();

		private readonly Gtk.TextView view = new Gtk.TextView();

		private readonly Gtk.TextTag linkTag = new Gtk.TextTag("link");

		/// <summary>The pages shown, oldest first; the last one is on screen.</summary>
		private readonly List<Page> history = new List<Page>();

		private bool released;

		private bool loadApplied;

		/// <summary>
		/// A click on an address in the text (shouldOverrideUrlLoading). Without a listener the
		/// address is shown in the view.
		/// </summary>
		public event Action<OpenRequest> OpenRequested;

		private sealed class Page
		{
			public string Data;
			public string MimeType;
			public string Location;
		}

		public Evaluable(Interop.Context2 context) : base(false, 2)
		{
			owner = context;
			status.Xalign = 0f;
			status.NoShowAll = true;
			PackStart(status, false, false, 0);
			view.Editable = false;
			view.CursorVisible = false;
			view.WrapMode = Gtk.WrapMode.Word;
			view.LeftMargin = 6;
			view.RightMargin = 6;
			linkTag.Underline = Pango.Underline.Single;
			linkTag.Foreground = "blue";
			view.Buffer.TagTable.Add(linkTag);
			view.ButtonReleaseEvent += OnViewButtonReleased;
			Gtk.ScrolledWindow scroller = new Gtk.ScrolledWindow();
			scroller.SetPolicy(Gtk.PolicyType.Automatic, Gtk.PolicyType.Automatic);
			scroller.Add(view);
			scroller.SetSizeRequest(320, 200);
			PackStart(scroller, true, true, 0);
		}

		/// <summary>True when there is a page to go back to (canGoBack).</summary>
		public bool CanGoBack
		{
			get
			{
				return history.Count > 1;
			}
		}

		/// <summary>The location of the page on screen, or null.</summary>
		public Resource Location
		{
			get
			{
				return history.Count == 0 ? null : (Resource)history[history.Count - 1].Location;
			}
		}

		/// <summary>
		/// Shows a page (loadData): HTML is shown as its text, any other type as it is. The page
		/// goes on the history.
		/// </summary>
		public void LoadData(Resource data, string mimeType, string encoding)
		{
			Push(new Page { Data = EventData.TextOf(data) ?? string.Empty, MimeType = mimeType, Location = null });
		}

		/// <summary>Shows a location (loadUrl): a local file shows its text, any other address is shown as it is.</summary>
		public void LoadUrl(Resource location)
		{
			string address = EventData.TextOf(location) ?? string.Empty;
			string data = address;
			string mime = "text/plain";
			string path = address.StartsWith("file://", StringComparison.Ordinal) ? new Uri(address).LocalPath : address;
			if (path.Length > 0 && System.IO.File.Exists(path))
			{
				data = System.IO.File.ReadAllText(path);
				mime = path.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ? "text/html" : "text/plain";
			}
			Push(new Page { Data = data, MimeType = mime, Location = address });
		}

		private void Push(Page page)
		{
			EventRouter.RunOnGtkThread(() =>
			{
				released = false;
				history.Add(page);
				Render(page);
			});
		}

		/// <summary>Shows the page on screen again (reload).</summary>
		public void Reload()
		{
			if (history.Count > 0)
			{
				Render(history[history.Count - 1]);
			}
		}

		/// <summary>Goes back to the page before (goBack); nothing happens on the first page.</summary>
		public void GoBack()
		{
			if (history.Count > 1)
			{
				history.RemoveAt(history.Count - 1);
				Render(history[history.Count - 1]);
			}
		}

		/// <summary>Clears the view and its history (destroy); a later page shows again.</summary>
		public void Release()
		{
			history.Clear();
			view.Buffer.Text = string.Empty;
			status.Hide();
			released = true;
			loadApplied = false;
		}

		/// <summary>
		/// Marks the view as showing a completed load (the guard the browser page sets before it
		/// applies a load, and tests before it releases the view).
		/// </summary>
		public new void Activate()
		{
			loadApplied = true;
		}

		/// <summary>True from Activate until Release.</summary>
		public bool IsActive()
		{
			return loadApplied;
		}

		/// <summary>True once Release has run and no page was shown since.</summary>
		public bool IsReleased
		{
			get
			{
				return released;
			}
		}

		/// <summary>Shows a status text above the page; a false flag shows it as plain text, true in bold.</summary>
		public void SetStatus(Resource text, Flag highlighted)
		{
			string value = EventData.TextOf(text) ?? string.Empty;
			EventRouter.RunOnGtkThread(() =>
			{
				string escaped = GLib.Markup.EscapeText(value);
				status.Markup = (bool)highlighted ? "<b>" + escaped + "</b>" : escaped;
				status.NoShowAll = false;
				status.Show();
			});
		}

		/// <summary>How the page scrolls (Limits.Horizontal or Limits.Vertical): a page that scrolls sideways is not wrapped.</summary>
		public void SetScrollDirection(int direction)
		{
			view.WrapMode = direction == Limits.Horizontal ? Gtk.WrapMode.None : Gtk.WrapMode.Word;
		}

		private void Render(Page page)
		{
			bool html = page.MimeType != null && page.MimeType.IndexOf("html", StringComparison.OrdinalIgnoreCase) >= 0;
			string text = html ? TextOfHtml(page.Data) : page.Data;
			Gtk.TextBuffer buffer = view.Buffer;
			buffer.Text = text ?? string.Empty;
			foreach (System.Text.RegularExpressions.Match match in AddressPattern.Matches(buffer.Text))
			{
				Gtk.TextIter start = buffer.GetIterAtOffset(match.Index);
				Gtk.TextIter end = buffer.GetIterAtOffset(match.Index + match.Length);
				buffer.ApplyTag(linkTag, start, end);
			}
		}

		private void OnViewButtonReleased(object sender, Gtk.ButtonReleaseEventArgs args)
		{
			if (args.Event.Button != 1 || view.Buffer.HasSelection)
			{
				return;
			}
			int x, y;
			view.WindowToBufferCoords(Gtk.TextWindowType.Widget, (int)args.Event.X, (int)args.Event.Y, out x, out y);
			Gtk.TextIter at = view.GetIterAtLocation(x, y);
			if (!at.HasTag(linkTag))
			{
				return;
			}
			Gtk.TextIter start = at;
			Gtk.TextIter end = at;
			start.BackwardToTagToggle(linkTag);
			end.ForwardToTagToggle(linkTag);
			string address = view.Buffer.GetText(start, end, false);
			OpenRequest request = new OpenRequest(this, address, false);
			Action<OpenRequest> handlers = OpenRequested;
			if (handlers != null)
			{
				handlers(request);
			}
			else
			{
				LoadUrl(address);
			}
		}

		/// <summary>The text of an HTML page: tags dropped, line breaks kept, entities decoded.</summary>
		internal static string TextOfHtml(string html)
		{
			if (string.IsNullOrEmpty(html))
			{
				return string.Empty;
			}
			string text = System.Text.RegularExpressions.Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1\s*>", string.Empty, System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			text = System.Text.RegularExpressions.Regex.Replace(text, @"<\s*(br|/p|/div|/h[1-6]|/li|/tr)\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			text = System.Text.RegularExpressions.Regex.Replace(text, @"<a\s[^>]*href\s*=\s*[""']([^""']+)[""'][^>]*>(.*?)</a>", "$2 ($1)", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			text = System.Text.RegularExpressions.Regex.Replace(text, @"<[^>]+>", string.Empty);
			return System.Net.WebUtility.HtmlDecode(text).Trim();
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			EventData.SetId(this, id, owner);
		}

		/// <summary>A request to open a location in a view (shouldOverrideUrlLoading).</summary>
		public partial class OpenRequest
		{
			/// <summary>The view the location is to open in.</summary>
			public readonly Evaluable Target;

			/// <summary>The location.</summary>
			public readonly Resource Location;

			/// <summary>True when the location replaces the page on screen instead of going after it.</summary>
			public readonly bool Replace;

			public OpenRequest(Evaluable target, Resource location, bool replace)
			{
				Target = target;
				Location = location;
				Replace = replace;
			}
		}
	}
}
