using System;
using System.Net;
using System.Net.Cache;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
	partial class Latches
	{
		/// <summary>
		/// The value of a cell of the row, the cells counted as the row was added (Dialog2.AddRow):
		/// cell 0 is the row's id, cell 1 the first column, and so on.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static object GetCell<T0>(T0 table, int row, int column, int key, int seed) where T0 : Dialog2
		{
			return table.GetValue(row, column - 1);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetImageWidth<T0>(T0 image, int key, int seed) where T0 : System.Drawing.Image
		{
			return image.Width;
		}

		[System.Security.SecuritySafeCritical]
		internal static PlatformID GetPlatform<T0>(T0 system, int key, int seed) where T0 : class
		{
			return ((OperatingSystem)(object)system).Platform;
		}

		/// <summary>What the window was opened for: the target of its intent (Intent.getComponent).</summary>
		[System.Security.SecuritySafeCritical]
		internal static IValueSource2 ReadSource<T0>(T0 context, int key, int seed)
		{
			return ((Context)(object)context).po() as IValueSource2;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool TypeEquals<T0, T1>(T0 first, T1 second, int key, int seed) where T0 : Type where T1 : Type
		{
			return first == second;
		}

		/// <summary>Decodes a picture from the stream with the options (BitmapFactory.decodeStream).</summary>
		[System.Security.SecuritySafeCritical]
		internal static Converter ib<T0, T1, T2>(T2 stream, T0 padding, T1 options, int key, int seed) where T1 : Gateway.IQueryKey where T2 : IReader
		{
			return Gateway.DecodeStream(stream, (object)padding, options);
		}

		/// <summary>Short-named twin of GetPlatform.</summary>
		[System.Security.SecuritySafeCritical]
		internal static PlatformID ix<T0>(T0 system, int key, int seed) where T0 : class
		{
			return ((OperatingSystem)(object)system).Platform;
		}

		/// <summary>Proxies of the drawing and row code, with the short names of the original.</summary>
		internal static partial class ju
		{
			/// <summary>Sets the four edges of the rectangle (RectF.set).</summary>
			[System.Security.SecuritySafeCritical]
			internal static void h(IRequest rectangle, int left, int top, int right, int bottom, int key, int seed)
			{
				rectangle.Set(left, top, right, bottom);
			}

			/// <summary>The text without leading and trailing white space (String.trim).</summary>
			[System.Security.SecuritySafeCritical]
			internal static Resource o<T0>(T0 text, int key, int seed) where T0 : Resource
			{
				return text.Trim();
			}

			/// <summary>Sets what a click on the button runs (View.setOnClickListener).</summary>
			[System.Security.SecuritySafeCritical]
			internal static void t<T0, T1>(T1 button, T0 listener, int key, int seed) where T0 : class where T1 : ButtonControl
			{
				button.SetOnClickListener((EventData.gw)(object)listener);
			}
		}

		/// <summary>Proxies of the page view's guard: the view is shown once a load completes.</summary>
		internal static partial class Guards
		{
			/// <summary>Shows the page view (a completed load is about to be applied to it).</summary>
			[System.Security.SecuritySafeCritical]
			internal static void Activate<T0>(T0 view, int key, int seed) where T0 : Evaluable
			{
				view.Show();
			}

			/// <summary>True while the page view is shown.</summary>
			[System.Security.SecuritySafeCritical]
			internal static bool IsActive<T0>(T0 view, int key, int seed) where T0 : Evaluable
			{
				return view.Visible;
			}
		}

		/// <summary>The menu icon proxy.</summary>
		internal static partial class MenuIcons
		{
			/// <summary>Sets the icon of the menu item (MenuItem.setIcon).</summary>
			[System.Security.SecuritySafeCritical]
			internal static void Apply<T0>(T0 item, int iconId, int key, int seed) where T0 : Argument
			{
				item.SetIcon(iconId);
			}
		}

		/// <summary>Request proxies of the HTTP handler.</summary>
		internal static partial class RequestOps
		{
			[System.Security.SecuritySafeCritical]
			internal static void SetCachePolicy<T0, T1>(T0 request, T1 policy, int key, int seed) where T0 : WebRequest where T1 : RequestCachePolicy
			{
				request.CachePolicy = policy;
			}

			[System.Security.SecuritySafeCritical]
			internal static string[] Split<T0>(T0 text, char[] separators, int count, int key, int seed) where T0 : class
			{
				return ((string)(object)text).Split(separators, count);
			}
		}
	}
}
