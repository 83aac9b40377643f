/*
 * Configures Interop.IApplicable canvas objects and issues draw calls through them.
 * LabelFactory.Create builds a factory whose Canvas is set up by one of three branches on a state
 * code, then sized. VertexWriter keeps its own Canvas and a Target. Most of its draw methods first
 * set a BufferUsage mode on Canvas, build a bounds rectangle or point path, and hand both to
 * Target. A mode set by one call stays on the shared Canvas for later calls; only DrawTransformed
 * puts the previous mode back. Caught exceptions are passed to Interop.Converter2.q only when
 * CodeConstants.DefaultFlag is true, and are otherwise dropped.
 */
using System;

namespace App.Pages
{

	internal sealed partial class LabelFactory
	{

		/// <summary>
		/// Only StateIdle and StateLoading have their own branches; any other value, including
		/// StateReady, StateFailed or an unknown code such as 9, takes the else branch.
		/// Canvas.s(size) runs after whichever branch ran.
		/// </summary>
		internal static LabelFactory Create(int resource, int state, int size)
		{
			LabelFactory factory = new LabelFactory();
			if (state == StateIdle)
			{
				WidgetInitializer.ForwardValue<Interop.IApplicable, object>(factory.Canvas, DispatchHelpers.LookupValue(StringHelper.ComputeDelta('ϲ', 'Ϥ'), 402, 440), 30, '=');
			}
			else if (state == StateLoading)
			{
				factory.Canvas.c(DispatchHelpers.LookupValue(Dispatcher.ObjectComparer.ReadCount(995, 'ϗ'), 216, 242));
			}
			else
			{
				factory.Canvas.c((object)Interop.Locator.t(Interop.Locator.e()));
			}
			factory.Canvas.s((float)size);
			return factory;
		}

		/// <summary>
		/// Converts the resource to text with StringHelper.ToText and returns the int that Canvas.v
		/// reports for that text.
		/// </summary>
		internal int MeasureText(Resource text)
		{
			return Canvas.v(StringHelper.ToText(text, 161, 'â'));
		}

		/// <summary>
		/// Fetches a value from Canvas, passes its g member through Interop.qb.r, and truncates the
		/// result to int.
		/// </summary>
		internal int GetLength()
		{
			return (int)Interop.qb.r(ProtocolHelpers.FetchYm(Canvas, 921, 946).g);
		}

		/// <summary>
		/// Created by the field initializer, so Canvas is non-null before any constructor or Create
		/// code touches it.
		/// </summary>
		internal Interop.IApplicable Canvas = new Interop.IApplicable();
		public LabelFactory()
		{
		}

		/// <summary>
		/// These codes are static but not readonly, so reassigning one changes which branch Create
		/// picks for a given value.
		/// </summary>
		internal static int StateIdle = 1;
		internal static int StateLoading = 2;
		internal static int StateReady = 3;
		internal static int StateFailed = 4;
	}

	internal sealed partial class VertexWriter
	{
		internal static readonly int SmallSize = 32;
		internal static readonly int MediumSize = 48;
		internal static readonly int LargeSize = 72;
		internal static readonly int XLargeSize = 96;
		internal static readonly int XXLargeSize = 128;
		/// <summary>
		/// Every draw call in this class goes to this target; only the constructor assigns it here.
		/// </summary>
		internal Interop.IDispatcher2 Target;
		/// <summary>
		/// These static fields are shared by all VertexWriter instances rather than held per
		/// object.
		/// </summary>
		internal static int BaseOffset = 0;
		internal static int ScrollX = 0;
		internal static int ScrollY = 0;
		internal static int ClipLeft = 0;
		internal static int ClipTop = 0;
		internal static int ReadyState = 0;
		internal Interop.IApplicable Canvas = new Interop.IApplicable();

		/// <summary>
		/// Applies the initial width to Canvas through the same ApplyLayout helper that SetWidth
		/// and SetHeight use.
		/// </summary>
		internal VertexWriter(Interop.IDispatcher2 target, int width)
		{
			Target = target;
			NetworkUtils.ApplyLayout(Canvas, width, 105, 22);
		}

		internal void SetOpacity(int value)
		{
			ViewAdapter.ApplyChange(Canvas, value, 907, '\u0380');
		}

		/// <summary>
		/// Width and height become far edges: x=10, width=20 gives a right edge of 30. AttachEntry
		/// runs before the try, so an exception it throws reaches the caller.
		/// </summary>
		internal void DrawRegion(int x, int y, int width, int height)
		{
			DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.q, 121, 121);
			try
			{
				Utility.ApplyOperation(Target, x, y, x + width, y + height, Canvas, 753, 652);
			}
			catch (System.Exception ex)
			{
				// When the flag is false the exception is swallowed and the method returns as if
				// the draw had succeeded.
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// Only the value 255 has an effect. Any other value leaves Canvas unchanged and returns
		/// without error.
		/// </summary>
		internal void SetColor(int value)
		{
			if (value == 255)
			{
				try
				{
					ViewAdapter.ApplyChange(Canvas, Contracts.Limits.e, 761, '˲');
				}
				catch (System.Exception ex)
				{
					if (MiscUtilities.ConvertToBool(CodeConstants.DefaultFlag, '5', 61))
					{
						Interop.Converter2.q(ex);
					}
				}
			}
		}

		/// <summary>
		/// All three steps sit inside the try, so a failure in the Send setup or in mode selection
		/// is handled like a failed draw.
		/// </summary>
		internal void DrawSprite(Resource image, int x, int y, int size)
		{
			try
			{
				PageWindow.Send<object, Interop.IApplicable>(Canvas, Interop.IApplicable.ys.c, 'Ț', 577);
				DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.q, 430, 430);
				Dispatcher.RunCommand(Target, image, x, y, Canvas, 'ˊ', 751);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// Bounds run from (x, y) to (x+width, y+height). The start and sweep angles are passed to
		/// the target unchanged.
		/// </summary>
		internal void DrawQuad(int x, int y, int width, int height, int startAngle, int sweepAngle)
		{
			Interop.IRequest bounds = null;
			try
			{
				DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.q, 408, 408);
				bounds = new Interop.IRequest();
				Latches.ju.h(bounds, x, y, x + width, y + height, 525, 618);
				SocketHelpers.ForwardCall(Target, bounds, startAngle, sweepAngle, false, Canvas, 'Ⱥ', 587);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// RunEntry starts the path at the first point and each RunEntryLoop adds the next one. No
		/// BufferUsage is set, so Canvas keeps the mode the previous call left.
		/// </summary>
		internal void DrawPolygon(int x1, int y1, int x2, int y2, int x3, int y3)
		{
			Interop.IArgument path = null;
			try
			{
				path = new Interop.IArgument();
				MiscUtilities.RunEntry(path, x1, y1, 728, 752);
				MiscUtilities.RunEntryLoop(path, x2, y2, 'Ǝ', 'ǐ');
				MiscUtilities.RunEntryLoop(path, x3, y3, '̟', '́');
				DispatchHelpers.DispatchTo(Target, path, Canvas, 106, 43);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// There is no try block here, so any exception from the call reaches the caller.
		/// </summary>
		internal void DrawLine(int x1, int y1, int x2, int y2)
		{
			StringTables.Invoke(Target, x1, y1, x2, y2, Canvas, 778, 775);
		}

		/// <summary>
		/// Reads a float from the source factory's Canvas and sets it with Canvas.s, the setter
		/// Create uses for size.
		/// </summary>
		internal void CopyFrom(LabelFactory source)
		{
			Canvas.s(SettingHelpers.ReadFloat(source.Canvas, 724, 'ʸ'));
		}

		internal void SetWidth(float width)
		{
			NetworkUtils.ApplyLayout(Canvas, width, 24, 103);
		}

		internal float GetHeight()
		{
			return SettingHelpers.ReadFloat(Canvas, 489, 'ƅ');
		}

		internal void SetHeight(int height)
		{
			NetworkUtils.ApplyLayout(Canvas, height, 290, 349);
		}

		/// <summary>
		/// The current mode is saved before switching to c. The scale comes from the transform, or
		/// is 2 when transform is null. If bounds construction throws before the save, saved still
		/// holds default(BufferUsage), and the finally block applies that value.
		/// </summary>
		internal void DrawTransformed(int x, int y, int width, int height, int startAngle, int sweepAngle, Interop.IResult transform)
		{
			Interop.IRequest bounds = null;
			Interop.IApplicable.BufferUsage saved = default(Interop.IApplicable.BufferUsage);
			try
			{
				bounds = new Interop.IRequest();
				Latches.ju.h(bounds, x, y, x + width, y + height, 714, 685);
				saved = StateMachineHelpers.FetchDescriptor(Canvas, 500, 474);
				DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.c, 269, 269);
				if (transform != null)
				{
					sl.f(Canvas, (float)StringTable.ComputeScale(transform, 938, 'Έ'), 'ϴ', 1017);
				}
				else
				{
					sl.f(Canvas, 2f, 'Ř', 341);
				}
				Target.i(bounds, startAngle, sweepAngle, false, Canvas);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
			finally
			{
				// The saved mode is restored whether or not the draw call throws.
				Canvas.y(saved);
			}
		}

		/// <summary>
		/// Same edge computation as DrawRegion, but it uses mode c and sets the mode inside the
		/// try.
		/// </summary>
		internal void DrawRect(int x, int y, int width, int height)
		{
			try
			{
				DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.c, 838, 838);
				Utility.ApplyOperation(Target, x, y, x + width, y + height, Canvas, 256, 381);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// Takes edges directly rather than sizes: left=5, right=15 spans 10 units. The radii are
		/// fixed at 1.
		/// </summary>
		internal void DrawScaled(int left, int top, int right, int bottom)
		{
			Interop.IRequest bounds = null;
			try
			{
				DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.c, 854, 854);
				bounds = new Interop.IRequest();
				Latches.ju.h(bounds, left, top, right, bottom, 479, 440);
				ProtocolHelpers.RenderPart(Target, bounds, 1f, 1f, Canvas, 181, 164);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// Converts sizes to edges, then renders with both radii fixed at 1.
		/// </summary>
		internal void DrawBox(int x, int y, int width, int height)
		{
			Interop.IRequest bounds = null;
			try
			{
				DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.c, 52, 52);
				bounds = new Interop.IRequest();
				Latches.ju.h(bounds, x, y, x + width, y + height, 656, 759);
				ProtocolHelpers.RenderPart(Target, bounds, 1f, 1f, Canvas, 556, 573);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// The caller's radiusX and radiusY are passed through to RenderPart.
		/// </summary>
		internal void DrawStretched(int x, int y, int width, int height, float radiusX, float radiusY)
		{
			Interop.IRequest bounds = null;
			try
			{
				DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.c, 274, 274);
				bounds = new Interop.IRequest();
				Latches.ju.h(bounds, x, y, x + width, y + height, 70, 33);
				ProtocolHelpers.RenderPart(Target, bounds, radiusX, radiusY, Canvas, 334, 351);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// Mode selection and the four-point path, closed by FinishSession, are built outside the
		/// try. Only a failure in Target.a is caught.
		/// </summary>
		internal void DrawGlyph(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, float reservedX, float reservedY)
		{
			Interop.IArgument path = null;
			DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.q, 890, 890);
			path = new Interop.IArgument();
			MiscUtilities.RunEntry(path, x1, y1, 487, 463);
			MiscUtilities.RunEntryLoop(path, x2, y2, '͵', '̫');
			MiscUtilities.RunEntryLoop(path, x3, y3, '̊', '͔');
			MiscUtilities.RunEntryLoop(path, x4, y4, '̓', '͍');
			ResourceLocator.FinishSession(path, 410, 446);
			try
			{
				Target.a(path, Canvas);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// The mode is set before the try, so an exception from AttachEntry is not caught here.
		/// </summary>
		internal void DrawPatch(int x, int y, int width, int height, float radiusX, float radiusY)
		{
			Interop.IRequest bounds = null;
			DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.q, 465, 465);
			try
			{
				bounds = new Interop.IRequest();
				Latches.ju.h(bounds, x, y, x + width, y + height, 996, 899);
				ProtocolHelpers.RenderPart(Target, bounds, radiusX, radiusY, Canvas, 1003, 1018);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// Renders with both radii fixed at 2, in contrast to DrawBox's 1.
		/// </summary>
		internal void DrawEnlarged(int x, int y, int width, int height)
		{
			Interop.IRequest bounds = null;
			DnsHelper.AttachEntry(Canvas, Interop.IApplicable.BufferUsage.q, 181, 181);
			try
			{
				bounds = new Interop.IRequest();
				Latches.ju.h(bounds, x, y, x + width, y + height, 105, 14);
				ProtocolHelpers.RenderPart(Target, bounds, 2f, 2f, Canvas, 138, 155);
			}
			catch (System.Exception ex)
			{
				if ((bool)CodeConstants.DefaultFlag)
				{
					Interop.Converter2.q(ex);
				}
			}
		}

		/// <summary>
		/// The returned count does not depend on context. A count of 7 returns 7 unless
		/// ResolveHandle throws.
		/// </summary>
		internal static int ValidateCount(Contracts.Context context, int count)
		{
			StateMachineHelpers.ResolveHandle<Interop.Context2>(context, 22, 121);
			return count;
		}
	}
}
