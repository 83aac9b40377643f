using System;
using System.IO;
using App.Core;

// The Android images on Gtk# 2: Bitmap/Drawable (Converter) and BitmapFactory (cs, Gateway).
namespace Contracts
{
	/// <summary>
	/// The Android Bitmap and Drawable on App.Ui.ImageHolder: a System.Drawing bitmap, shown in
	/// Gtk widgets through a Gdk.Pixbuf made from it on first use.
	/// </summary>
	public partial class Converter : App.Ui.ImageHolder
	{
		private Gdk.Pixbuf pixbuf;

		public Converter(System.Drawing.Bitmap bitmap) : base(bitmap)
		{
		}

		/// <summary>The width in pixels (getWidth); 0 without a bitmap.</summary>
		public int Width
		{
			get
			{
				return Bitmap == null ? 0 : Bitmap.Width;
			}
		}

		/// <summary>The height in pixels (getHeight); 0 without a bitmap.</summary>
		public int Height
		{
			get
			{
				return Bitmap == null ? 0 : Bitmap.Height;
			}
		}

		/// <summary>The picture for Gtk widgets; null without a bitmap.</summary>
		public Gdk.Pixbuf ToPixbuf()
		{
			if (pixbuf == null && Bitmap != null)
			{
				lock (this)
				{
					using (MemoryStream stream = new MemoryStream())
					{
						Bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
						stream.Position = 0;
						pixbuf = new Gdk.Pixbuf(stream);
					}
				}
			}
			return pixbuf;
		}

		/// <summary>The picture for Gtk widgets, scaled down (keeping its shape) to fit a square of the size.</summary>
		public Gdk.Pixbuf ToPixbuf(int size)
		{
			Gdk.Pixbuf full = ToPixbuf();
			if (full == null || size <= 0 || (full.Width <= size && full.Height <= size))
			{
				return full;
			}
			double scale = Math.Min((double)size / full.Width, (double)size / full.Height);
			return full.ScaleSimple(Math.Max(1, (int)(full.Width * scale)), Math.Max(1, (int)(full.Height * scale)), Gdk.InterpType.Bilinear);
		}

		/// <summary>Writes the picture to a file as PNG (compress).</summary>
		public void Save(string path)
		{
			Bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
		}

		/// <summary>
		/// Clears the cache of loaded pictures (ImageHolder's), so they are read again, for example
		/// after the size or theme of the icons changed.
		/// </summary>
		public static void wg()
		{
			ResetCache();
		}

		/// <summary>The picture in the file at the path (Drawable.createFromPath); null when there is none.</summary>
		public static object gg(Resource path)
		{
			return cs.k((string)path, 0);
		}
	}

	/// <summary>The Android BitmapFactory: pictures from files.</summary>
	public static partial class cs
	{
		/// <summary>
		/// The picture in the file at the path, read at a reduced size: halved (by powers of two,
		/// like inSampleSize) while both sides stay at or above limit; limit 0 or less reads it at
		/// full size. Null when the file is missing or is no picture.
		/// </summary>
		public static Converter k(string path, int limit)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return null;
			}
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					return Gateway.Decode(stream, limit);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	/// <summary>The Android BitmapFactory as the thumbnail loader and the list pages use it.</summary>
	public partial class Gateway
	{
		/// <summary>
		/// The picture of a drawable id (BitmapFactory.decodeResource); a drawable with no picture
		/// file gets a blank placeholder of the icon size.
		/// </summary>
		public static Converter LoadDrawable(Interop.Binding resources, int id)
		{
			Converter picture = cs.k(Interop.Binding.Current.GetPath(id), 0);
			return picture ?? new Converter(new System.Drawing.Bitmap(PlaceholderSide, PlaceholderSide));
		}

		public static Converter CreateDrawable(Interop.Binding resources, int id)
		{
			return LoadDrawable(resources, id);
		}

		/// <summary>
		/// The picture of a drawable id, as the thumbnail loader takes its placeholder
		/// (decodeResource).
		/// </summary>
		public static Converter i(Interop.Binding resources, int id)
		{
			return LoadDrawable(resources, id);
		}

		/// <summary>Side in pixels of the blank picture that stands for a missing drawable.</summary>
		private const int PlaceholderSide = 48;

		/// <summary>
		/// Reads a picture from the stream (BitmapFactory.decodeStream): with options.s set only its
		/// size is read into options.f (width) and options.k (height) and null comes back;
		/// otherwise the picture is read at 1/options.e of its size (options.e 1 or less: full
		/// size). Null when the stream holds no picture.
		/// </summary>
		public static Converter DecodeStream(Stream stream, object padding, IQueryKey options)
		{
			if (stream == null)
			{
				return null;
			}
			try
			{
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
				{
					if (options != null)
					{
						options.f = image.Width;
						options.k = image.Height;
						if (options.s)
						{
							return null;
						}
					}
					int sample = options != null && options.e > 1 ? options.e : 1;
					return new Converter(new System.Drawing.Bitmap(image, Math.Max(1, image.Width / sample), Math.Max(1, image.Height / sample)));
				}
			}
			catch (ArgumentException)
			{
				return null;
			}
			finally
			{
				stream.Dispose();
			}
		}

		/// <summary>Reads a picture from the stream at full size (decodeStream); null when it holds no picture.</summary>
		public static Converter DecodeStream(Stream stream)
		{
			return DecodeStream(stream, null, null);
		}

		/// <summary>Reads a picture, halved while both sides stay at or above limit (limit 0: full size).</summary>
		internal static Converter Decode(Stream stream, int limit)
		{
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
			{
				int width = image.Width;
				int height = image.Height;
				if (limit > 0)
				{
					while (width / 2 >= limit && height / 2 >= limit)
					{
						width /= 2;
						height /= 2;
					}
				}
				return new Converter(new System.Drawing.Bitmap(image, Math.Max(1, width), Math.Max(1, height)));
			}
		}

		/// <summary>BitmapFactory.Options.</summary>
		public partial class IQueryKey
		{
			/// <summary>Read only the size (inJustDecodeBounds).</summary>
			public bool s;

			/// <summary>The width read (outWidth).</summary>
			public int f;

			/// <summary>The height read (outHeight).</summary>
			public int k;

			/// <summary>The sample factor: 2 reads half the width and height (inSampleSize).</summary>
			public int e = 1;
		}
	}
}
