using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The options menu of the tool pane of the tabbed window. Its items are answered by the
	/// common menu handling of every window (ActionHelpers.DispatchItem, through the pane's
	/// ResolveTarget): the details of the program (Code36) and the download folder (Code43).
	/// </summary>
	internal partial class SessionController
	{
		internal static void HandleAction(IRefreshable request)
		{
			if (request == null)
			{
				return;
			}
			request.AddItem(1, Converter2.FromEnum((Enum)CodeConstants.ErrorCode.Code36), 2, (Codec)(Resource)CodeConstants.ErrorCode.Code36.ToString());
			request.AddItem(1, Converter2.FromEnum((Enum)CodeConstants.ErrorCode.Code43), 3, (Codec)(Resource)CodeConstants.ErrorCode.Code43.ToString());
		}
	}
}
