using System;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
	public partial class ResourceLoader
	{
		/// <summary>
		/// The stored thumbnail of a file: the picture at the stored path (resolved), decoded at
		/// the loader's size; null when nothing is stored there or it cannot be read.
		/// </summary>
		private te LoadEntry(Context2 context, AppOptions file, Resource resolved)
		{
			if ((object)resolved == null || resolved.Length() == 0)
			{
				return null;
			}
			AppOptions stored = new AppOptions(resolved);
			if (!stored.b())
			{
				return null;
			}
			Converter image = OpenDocument(stored, size);
			return image == null ? null : new te(file, image);
		}
	}
}
