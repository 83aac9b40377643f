using System;
using System.Collections.Generic;
using Cairo;

// Drawing as the Android original did it (Paint, Canvas, RectF, Path, Typeface, the display
// metrics), done with Cairo.
namespace Interop
{
	/// <summary>
	/// How a shape is drawn and how text looks (the Android Paint): colour, alpha, outline or fill,
	/// line width, text size, typeface and text alignment.
	/// </summary>
	public partial class IApplicable
	{
		/// <summary>
		/// Whether a shape is filled or outlined (Paint.Style): q fills, c outlines.
		/// </summary>
		public enum BufferUsage
		{
			q,
			c,
			FillAndStroke
		}

		/// <summary>
		/// Where text sits against its x position (Paint.Align): l left, c centre, r right.
		/// </summary>
		public sealed class ys
		{
			public static readonly ys l = new ys(0.0);
			public static readonly ys c = new ys(0.5);
			public static readonly ys r = new ys(1.0);

			/// <summary>The part of the text's width that lies left of x.</summary>
			internal readonly double Share;

			private ys(double share)
			{
				Share = share;
			}
		}

		/// <summary>
		/// The measures of the current font (Paint.FontMetrics); g is the height of a line, from
		/// the top of the highest letter to the bottom of the lowest.
		/// </summary>
		public sealed class ym
		{
			public float Ascent;
			public float Descent;
			public float g;
		}

		/// <summary>The colour as 0xAARRGGBB.</summary>
		public int Color = unchecked((int)0xFF000000);
		public BufferUsage Style = BufferUsage.q;
		public float StrokeWidth = 1f;
		public float TextSize = 12f;
		public Locator.Face Typeface = Locator.Face.Default;
		public ys Align = ys.l;

		public IApplicable()
		{
		}

		/// <summary>Sets the typeface (setTypeface): a Locator.Face; anything else is refused.</summary>
		public void c(object typeface)
		{
			Locator.Face face = typeface as Locator.Face;
			if (face == null)
			{
				throw new ArgumentException("Not a typeface: " + (typeface == null ? "null" : typeface.GetType().Name), "typeface");
			}
			Typeface = face;
		}

		/// <summary>Sets the typeface (setTypeface); see c.</summary>
		public void SetTypeface(object typeface)
		{
			c(typeface);
		}

		/// <summary>Sets the text size in pixels and the line width with it (setTextSize).</summary>
		public void s(float size)
		{
			TextSize = size;
			StrokeWidth = size;
		}

		/// <summary>Sets the line width in pixels (setStrokeWidth).</summary>
		public void SetStrokeWidth(float width)
		{
			StrokeWidth = width;
		}

		/// <summary>The text size in pixels (getTextSize).</summary>
		public float j()
		{
			return TextSize;
		}

		/// <summary>Sets the alpha, 0 to 255, keeping the colour (setAlpha).</summary>
		public void SetAlpha(int alpha)
		{
			Color = (Color & 0x00FFFFFF) | ((alpha & 0xFF) << 24);
		}

		/// <summary>Sets the colour as 0xAARRGGBB (setColor).</summary>
		public void SetColor(int color)
		{
			Color = color;
		}

		/// <summary>Fill or outline (setStyle).</summary>
		public void y(BufferUsage style)
		{
			Style = style;
		}

		/// <summary>Fill or outline (setStyle).</summary>
		public void SetStyle(BufferUsage style)
		{
			Style = style;
		}

		/// <summary>Fill or outline (getStyle).</summary>
		public BufferUsage GetStyle()
		{
			return Style;
		}

		/// <summary>Where text sits against its x position: an IApplicable.ys (setTextAlign).</summary>
		public void SetTextAlign(object align)
		{
			ys value = align as ys;
			if (value == null)
			{
				throw new ArgumentException("Not a text alignment.", "align");
			}
			Align = value;
		}

		/// <summary>The width of the text in pixels, rounded up (measureText).</summary>
		public int v(string text)
		{
			using (ImageSurface surface = new ImageSurface(Format.Argb32, 1, 1))
			using (Context context = new Context(surface))
			{
				ApplyFont(context);
				return (int)Math.Ceiling(context.TextExtents(text ?? "").XAdvance);
			}
		}

		/// <summary>The measures of the current font (getFontMetrics).</summary>
		public ym m()
		{
			using (ImageSurface surface = new ImageSurface(Format.Argb32, 1, 1))
			using (Context context = new Context(surface))
			{
				ApplyFont(context);
				FontExtents extents = context.FontExtents;
				ym metrics = new ym();
				metrics.Ascent = -(float)extents.Ascent;
				metrics.Descent = (float)extents.Descent;
				metrics.g = (float)(extents.Ascent + extents.Descent);
				return metrics;
			}
		}

		internal void ApplyFont(Context context)
		{
			context.SelectFontFace(Typeface.Family, Typeface.Italic ? FontSlant.Italic : FontSlant.Normal, Typeface.Bold ? FontWeight.Bold : FontWeight.Normal);
			context.SetFontSize(TextSize);
		}

		internal void ApplyColor(Context context)
		{
			context.SetSourceRGBA(((Color >> 16) & 0xFF) / 255.0, ((Color >> 8) & 0xFF) / 255.0, (Color & 0xFF) / 255.0, ((Color >> 24) & 0xFF) / 255.0);
		}

		/// <summary>Fills or outlines the current path of the context as the style says, then clears it.</summary>
		internal void Finish(Context context)
		{
			ApplyColor(context);
			context.LineWidth = StrokeWidth;
			if (Style == BufferUsage.q)
			{
				context.Fill();
			}
			else if (Style == BufferUsage.c)
			{
				context.Stroke();
			}
			else
			{
				context.FillPreserve();
				context.Stroke();
			}
		}
	}

	/// <summary>
	/// A rectangle of floats (the Android RectF): left, top, right and bottom edges.
	/// </summary>
	public partial class IRequest
	{
		public float Left;
		public float Top;
		public float Right;
		public float Bottom;

		public IRequest()
		{
		}

		/// <summary>Sets the four edges (set).</summary>
		public void Set(float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public float Width
		{
			get { return Right - Left; }
		}

		public float Height
		{
			get { return Bottom - Top; }
		}
	}

	/// <summary>
	/// A shape made of straight lines (the Android Path): MoveTo starts a figure, LineTo adds a
	/// side, d closes the figure.
	/// </summary>
	public partial class IArgument
	{
		/// <summary>The figures, each a list of points and whether it is closed.</summary>
		private readonly List<KeyValuePair<List<PointD>, bool>> figures = new List<KeyValuePair<List<PointD>, bool>>();

		public IArgument()
		{
		}

		/// <summary>Starts a new figure at the point (moveTo).</summary>
		public void MoveTo(float x, float y)
		{
			figures.Add(new KeyValuePair<List<PointD>, bool>(new List<PointD> { new PointD(x, y) }, false));
		}

		/// <summary>Adds a straight side to the point (lineTo); without a figure, one starts at 0,0.</summary>
		public void LineTo(float x, float y)
		{
			if (figures.Count == 0 || figures[figures.Count - 1].Value)
			{
				MoveTo(figures.Count == 0 ? 0f : (float)figures[figures.Count - 1].Key[0].X, figures.Count == 0 ? 0f : (float)figures[figures.Count - 1].Key[0].Y);
			}
			figures[figures.Count - 1].Key.Add(new PointD(x, y));
		}

		/// <summary>Closes the current figure back to its first point (close).</summary>
		public void d()
		{
			if (figures.Count > 0)
			{
				KeyValuePair<List<PointD>, bool> last = figures[figures.Count - 1];
				figures[figures.Count - 1] = new KeyValuePair<List<PointD>, bool>(last.Key, true);
			}
		}

		/// <summary>Lays the figures out as the current path of the context.</summary>
		internal void Trace(Context context)
		{
			context.NewPath();
			foreach (KeyValuePair<List<PointD>, bool> figure in figures)
			{
				context.MoveTo(figure.Key[0]);
				for (int index = 1; index < figure.Key.Count; index++)
				{
					context.LineTo(figure.Key[index]);
				}
				if (figure.Value)
				{
					context.ClosePath();
				}
			}
		}
	}

	/// <summary>
	/// A surface to draw on (the Android Canvas), drawing through a Cairo context. Angles are in
	/// degrees clockwise from three o'clock, as on Android.
	/// </summary>
	public partial class IDispatcher2
	{
		private readonly Context context;

		public IDispatcher2(Context context)
		{
			this.context = context;
		}

		/// <summary>Draws the path (drawPath).</summary>
		public void a(IArgument path, IApplicable paint)
		{
			context.Save();
			path.Trace(context);
			paint.Finish(context);
			context.Restore();
		}

		/// <summary>Draws the path (drawPath).</summary>
		public void DrawPath(IArgument path, IApplicable paint)
		{
			a(path, paint);
		}

		/// <summary>
		/// Draws the part of the oval inside the rectangle from startAngle over sweepAngle degrees
		/// (drawArc); with useCenter the two ends are joined through the centre.
		/// </summary>
		public void i(IRequest oval, float startAngle, float sweepAngle, bool useCenter, IApplicable paint)
		{
			if (oval.Width <= 0 || oval.Height <= 0)
			{
				return;
			}
			context.Save();
			context.NewPath();
			context.Translate(oval.Left + oval.Width / 2.0, oval.Top + oval.Height / 2.0);
			context.Scale(oval.Width / 2.0, oval.Height / 2.0);
			if (useCenter)
			{
				context.MoveTo(0, 0);
			}
			double start = startAngle * Math.PI / 180.0;
			double end = (startAngle + sweepAngle) * Math.PI / 180.0;
			if (sweepAngle >= 0)
			{
				context.Arc(0, 0, 1, start, end);
			}
			else
			{
				context.ArcNegative(0, 0, 1, start, end);
			}
			if (useCenter)
			{
				context.ClosePath();
			}
			context.Restore();
			context.Save();
			paint.Finish(context);
			context.Restore();
		}

		/// <summary>
		/// Draws the rectangle with corners rounded by the radii (drawRoundRect).
		/// </summary>
		public void p(IRequest rect, float radiusX, float radiusY, IApplicable paint)
		{
			double rx = Math.Min(Math.Abs(radiusX), Math.Abs(rect.Width) / 2.0);
			double ry = Math.Min(Math.Abs(radiusY), Math.Abs(rect.Height) / 2.0);
			context.Save();
			context.NewPath();
			if (rx <= 0 || ry <= 0)
			{
				context.Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
			}
			else
			{
				Corner(rect.Right - rx, rect.Top + ry, rx, ry, -90, 0);
				Corner(rect.Right - rx, rect.Bottom - ry, rx, ry, 0, 90);
				Corner(rect.Left + rx, rect.Bottom - ry, rx, ry, 90, 180);
				Corner(rect.Left + rx, rect.Top + ry, rx, ry, 180, 270);
				context.ClosePath();
			}
			paint.Finish(context);
			context.Restore();
		}

		private void Corner(double centreX, double centreY, double rx, double ry, double fromDegrees, double toDegrees)
		{
			context.Save();
			context.Translate(centreX, centreY);
			context.Scale(rx, ry);
			context.Arc(0, 0, 1, fromDegrees * Math.PI / 180.0, toDegrees * Math.PI / 180.0);
			context.Restore();
		}

		/// <summary>Draws the rectangle between the edges (drawRect).</summary>
		public void DrawRect(float left, float top, float right, float bottom, IApplicable paint)
		{
			context.Save();
			context.NewPath();
			context.Rectangle(left, top, right - left, bottom - top);
			paint.Finish(context);
			context.Restore();
		}

		/// <summary>Draws a line between the points, in the colour and width of the paint (drawLine).</summary>
		public void DrawLine(float x1, float y1, float x2, float y2, IApplicable paint)
		{
			context.Save();
			context.NewPath();
			context.MoveTo(x1, y1);
			context.LineTo(x2, y2);
			paint.ApplyColor(context);
			context.LineWidth = paint.StrokeWidth;
			context.Stroke();
			context.Restore();
		}

		/// <summary>
		/// Draws the PNG image file with its top left corner at the point, with the paint's alpha
		/// (drawBitmap).
		/// </summary>
		public void DrawBitmap(App.Core.TextValue imagePath, float x, float y, IApplicable paint)
		{
			using (ImageSurface image = new ImageSurface((string)imagePath))
			{
				context.Save();
				context.SetSourceSurface(image, (int)x, (int)y);
				context.PaintWithAlpha(((paint.Color >> 24) & 0xFF) / 255.0);
				context.Restore();
			}
		}

		/// <summary>Draws the text with its baseline at y, placed against x as the paint's alignment says (drawText).</summary>
		public void DrawText(string text, float x, float y, IApplicable paint)
		{
			context.Save();
			paint.ApplyFont(context);
			paint.ApplyColor(context);
			double width = context.TextExtents(text).XAdvance;
			context.MoveTo(x - width * paint.Align.Share, y);
			context.ShowText(text);
			context.Restore();
		}
	}

	/// <summary>
	/// Typefaces (the Android Typeface): e() is the bold style, t(style) the default face in a
	/// style (0 normal, 1 bold, 2 italic, 3 bold italic).
	/// </summary>
	public static partial class Locator
	{
		public const int Normal = 0;
		public const int Bold = 1;
		public const int Italic = 2;
		public const int BoldItalic = 3;

		/// <summary>A font family in a style.</summary>
		public sealed class Face
		{
			public static readonly Face Default = new Face("Sans", false, false);

			public readonly string Family;
			public readonly bool Bold;
			public readonly bool Italic;

			public Face(string family, bool bold, bool italic)
			{
				Family = family;
				Bold = bold;
				Italic = italic;
			}
		}

		/// <summary>The bold style (Typeface.BOLD).</summary>
		public static int e()
		{
			return Bold;
		}

		/// <summary>The default face in the style (Typeface.defaultFromStyle).</summary>
		public static object t(int style)
		{
			return new Face(Face.Default.Family, (style & Bold) != 0, (style & Italic) != 0);
		}
	}

	/// <summary>
	/// The screen the windows are on (the Android window manager's display).
	/// </summary>
	public partial class Viewport
	{
		private readonly Gdk.Screen screen;

		public Viewport() : this(Gdk.Screen.Default)
		{
		}

		public Viewport(Gdk.Screen screen)
		{
			this.screen = screen;
		}

		/// <summary>The sizes of the screen (getMetrics).</summary>
		public Counter GetMetrics()
		{
			return new Counter(screen);
		}
	}

	/// <summary>
	/// The widths of a screen in pixels (the Android DisplayMetrics): Total is the whole screen,
	/// Current the monitor the windows open on, GetCount the whole screen again.
	/// </summary>
	public partial class Counter
	{
		private readonly int total;
		private readonly int current;

		public Counter(Gdk.Screen screen)
		{
			total = screen.Width;
			current = screen.GetMonitorGeometry(screen.GetMonitorAtPoint(0, 0)).Width;
		}

		/// <summary>The width of the monitor the windows open on.</summary>
		public int Current()
		{
			return current;
		}

		/// <summary>The width of the whole screen, over every monitor.</summary>
		public int Total()
		{
			return total;
		}

		/// <summary>The width of the whole screen, over every monitor.</summary>
		public int GetCount()
		{
			return total;
		}
	}
}
