using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The members of the folder chooser (ItemViewer, UcenIxvanor_UNIX.m.cs) that its file uses
	/// but does not hold.
	/// </summary>
	public partial class ItemViewer
	{
		/// <summary>The window the chooser works for (the chooser itself, or the window it was attached to).</summary>
		internal Context azp;

		/// <summary>
		/// Goes to a folder: it becomes the current source, is listed (and recorded in the
		/// history) and the list is shown again.
		/// </summary>
		internal void q(INode node)
		{
			if (node == null)
			{
				return;
			}
			dataSource = node;
			OpenCurrent(ControlHost.ResolveState(true, 604, 627));
			layout = BuildLayout();
			Flush((Flag)true);
		}
	}
}
