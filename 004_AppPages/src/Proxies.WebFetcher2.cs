using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
	/// <summary>
	/// File and address utilities of the lists and pages: kinds of file, opening files, folders
	/// and addresses with the desktop's programs, copying a path, mail composition, the thumbnail
	/// cache files, and small file and text operations. The desktop opens a file, a folder or an
	/// address with the program the user chose for it (xdg-open on Linux, the shell elsewhere).
	/// </summary>
	internal static partial class WebFetcher2
	{
		// Kinds of file, by the MIME type the type index (ImageHelpers) gives for the name.

		/// <summary>True when the file is a picture (image/*).</summary>
		internal static Flag IsAvailable(Context2 context, Resource node)
		{
			return HasKind(node, "image");
		}

		/// <summary>True when the file is a video (video/*).</summary>
		internal static Flag CheckCondition(Context2 context, Resource node)
		{
			return HasKind(node, "video");
		}

		/// <summary>True when the file is a sound (audio/*).</summary>
		internal static Flag HasAccess(Context2 context, Resource node)
		{
			return HasKind(node, "audio");
		}

		private static Flag HasKind(Resource node, string kind)
		{
			ImageHelpers index = ImageHelpers.GetInstance(null);
			if (index == null || (object)node == null)
			{
				return (Flag)false;
			}
			Resource type = index.s(node, (Flag)false);
			return (Flag)((object)type != null && ((string)type).StartsWith(kind + "/", StringComparison.Ordinal));
		}

		/// <summary>
		/// The lower-case extension of a name, without the dot ("Report.PDF" gives "pdf"); empty
		/// when the name has none. The type index and the icons are keyed by it.
		/// </summary>
		internal static Resource NormalizePath(Resource label)
		{
			if ((object)label == null)
			{
				return (Resource)string.Empty;
			}
			string name = Path.GetFileName((string)label) ?? string.Empty;
			int dot = name.LastIndexOf('.');
			return (Resource)(dot < 0 ? string.Empty : name.Substring(dot + 1).ToLowerInvariant());
		}

		/// <summary>The file name of a path, without its folders: the label when a name cannot be read.</summary>
		internal static Resource TrimPrefix(Resource name)
		{
			if ((object)name == null)
			{
				return null;
			}
			string text = ((string)name).TrimEnd('/', Path.DirectorySeparatorChar);
			int slash = Math.Max(text.LastIndexOf('/'), text.LastIndexOf(Path.DirectorySeparatorChar));
			return (Resource)(slash < 0 ? text : text.Substring(slash + 1));
		}

		/// <summary>
		/// The full path of a node that names an existing local file or folder; null for any
		/// other node (an address, a missing file).
		/// </summary>
		internal static Resource ResolveFullPath(Resource node)
		{
			if ((object)node == null)
			{
				return null;
			}
			string path = (string)node;
			Uri address;
			if (Uri.TryCreate(path, UriKind.Absolute, out address) && address.IsFile)
			{
				path = address.LocalPath;
			}
			else if (path.IndexOf("://", StringComparison.Ordinal) >= 0)
			{
				return null;
			}
			try
			{
				string full = Path.GetFullPath(path);
				return File.Exists(full) || Directory.Exists(full) ? (Resource)full : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>True when a file exists at the path.</summary>
		internal static Flag FileExists(Resource path)
		{
			return (Flag)((object)path != null && File.Exists((string)path));
		}

		/// <summary>True when the text is a well-formed absolute address.</summary>
		internal static Flag CheckAllFlags(Resource value)
		{
			return (Flag)((object)value != null && Uri.IsWellFormedUriString((string)value, UriKind.Absolute));
		}

		/// <summary>Renames (moves) the file; the target must not exist.</summary>
		internal static void MoveFile(Resource from, Resource to)
		{
			File.Move((string)from, (string)to);
		}

		/// <summary>Writes the text into the file, replacing what it held (UTF-8).</summary>
		internal static void SaveFile(Resource path, Resource text)
		{
			File.WriteAllText((string)path, (string)text ?? string.Empty, Encoding.UTF8);
		}

		/// <summary>Writes the bytes into the file, replacing what it held.</summary>
		internal static void SaveFile(Resource path, byte[] data)
		{
			File.WriteAllBytes((string)path, data ?? new byte[0]);
		}

		/// <summary>Reads the stream to its end and closes it.</summary>
		internal static byte[] ReadToEnd(Stream stream)
		{
			using (stream)
			using (MemoryStream buffer = new MemoryStream())
			{
				stream.CopyTo(buffer);
				return buffer.ToArray();
			}
		}

		/// <summary>
		/// Reads the text at the address (the update check), waiting at most 15 seconds. A failure
		/// (a bad address, no answer, an error status) goes to the caller, which shows it.
		/// </summary>
		internal static string FetchText(Context2 context, Resource url)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)url);
			request.Timeout = 15000;
			request.ReadWriteTimeout = 15000;
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>The version of the program, as the package manager gives it.</summary>
		internal static Resource LoadDefault(Context2 context)
		{
			return (Resource)typeof(WebFetcher2).Assembly.GetName().Version.ToString();
		}

		// Thumbnail cache files.

		/// <summary>Decodes the picture of a cached thumbnail file; null when it cannot be read.</summary>
		internal static Converter OpenStore(AppOptions file)
		{
			try
			{
				return cs.k(file.GetAbsolutePath(), 0);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>Writes the picture over the cache file (PNG).</summary>
		internal static void DeleteFile(Converter image, AppOptions file)
		{
			try
			{
				image.Save(file.GetAbsolutePath());
			}
			catch (Exception error)
			{
				Interop.Converter2.q(error);
			}
		}

		/// <summary>The picture of the file scaled down towards size pixels; null when it is not a picture.</summary>
		internal static Converter LoadScaled(AppOptions file, int size)
		{
			try
			{
				return cs.k(file.GetAbsolutePath(), size);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Tells the desktop about a finished or removed download: the file is noted as a
		/// recently used document (the role of the Android media scanner).
		/// </summary>
		internal static void FetchResult(Resource node)
		{
			Resource path = ResolveFullPath(node);
			if ((object)path == null)
			{
				return;
			}
			string uri = new Uri((string)path).AbsoluteUri;
			Gtk.Application.Invoke(delegate { Gtk.RecentManager.Default.AddItem(uri); });
		}

		// Handing things to the desktop.

		/// <summary>Opens the address in the desktop's browser.</summary>
		internal static void OpenUrl(Context2 context, Resource url)
		{
			Launch((string)url, null);
		}

		/// <summary>Opens the address of the main window's footer link in the desktop's browser.</summary>
		internal static void Open(TabbedWindow window, Resource url)
		{
			Launch((string)url, null);
		}

		/// <summary>
		/// Opens the address of a row (its page): in the window of the target type when one is
		/// given, with the address as the intent's data, otherwise in the desktop's browser.
		/// </summary>
		internal static void a(Context2 context, Resource address, IValueSource2 target)
		{
			if (target == null)
			{
				Launch((string)address, null);
				return;
			}
			ConfigSource intent = new ConfigSource(context, target);
			intent.e(new IHandle((string)address), null);
			context.v(intent);
		}

		/// <summary>Opens the downloaded file with the program the desktop has for its type.</summary>
		internal static void r(Context2 context, Resource node)
		{
			Resource path = ResolveFullPath(node);
			Launch((string)(path ?? node), null);
		}

		/// <summary>Opens the download folder of the settings in the desktop's file manager.</summary>
		internal static void Ignore(Context context)
		{
			Ignore(context, Latches.cx(context));
		}

		/// <summary>Opens the folder in the desktop's file manager.</summary>
		internal static void Ignore(Context2 context, Resource folder)
		{
			if ((object)folder == null)
			{
				return;
			}
			Launch((string)folder, null);
		}

		/// <summary>Puts the text (a file path) on the clipboard.</summary>
		internal static void t(Context2 context, Resource path)
		{
			string text = (string)path ?? string.Empty;
			Gtk.Application.Invoke(delegate { Gtk.Clipboard.Get(Gdk.Selection.Clipboard).Text = text; });
		}

		/// <summary>
		/// Shares the downloaded file: opens the desktop's mail composer with the file attached
		/// and its name as the subject (xdg-email).
		/// </summary>
		internal static void ConfigureRequest(Context2 context, Resource node, Resource name, Resource type)
		{
			Resource path = ResolveFullPath(node);
			if ((object)path == null)
			{
				return;
			}
			Launch("xdg-email", "--subject " + Quote((string)name) + " --attach " + Quote((string)path));
		}

		/// <summary>Opens the desktop's mail composer with the text and the subject (xdg-email).</summary>
		internal static void Ignore7(Context2 context, Resource text, string subject)
		{
			Launch("xdg-email", "--subject " + Quote(subject) + " --body " + Quote((string)text));
		}

		/// <summary>
		/// Starts the program or opens the file, folder or address through the desktop; a
		/// failure is reported to the log, as a missing Android activity would be.
		/// </summary>
		private static void Launch(string target, string arguments)
		{
			if (string.IsNullOrEmpty(target))
			{
				return;
			}
			try
			{
				ProcessStartInfo start = arguments == null
					? new ProcessStartInfo(target) { UseShellExecute = true }
					: new ProcessStartInfo(target, arguments) { UseShellExecute = false };
				using (Process.Start(start))
				{
				}
			}
			catch (Exception error)
			{
				Interop.Converter2.q(error);
			}
		}

		private static string Quote(string text)
		{
			return "\"" + (text ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}
	}
}
