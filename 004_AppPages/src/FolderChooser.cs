using System;
using System.IO;
using System.Linq;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The folder chooser window that the settings and the download folder question open
	/// (CodeEmitter.r): ItemViewer (UcenIxvanor_UNIX.m.cs) with the parts its hooks leave to the
	/// window that uses it: the title line (CreateHandle), the storage roots (CreateItems), and
	/// the folder it starts in: the intent's address, else the download folder; when neither
	/// exists it shows the roots.
	/// </summary>
	internal partial class FolderChooser : ItemViewer
	{
		internal FolderChooser(ConfigSource config) : base(config)
		{
		}

		/// <summary>The chooser is built once the base has read its intent.</summary>
		public override void Initialize(ActionParams parameters)
		{
			base.Initialize(parameters);
			Attach(this);
			Resource start = pv().GetResource() as Resource ?? Latches.cx(this);
			if ((object)start != null && Directory.Exists((string)start))
			{
				q(new NodeWrapper(start));
			}
		}

		/// <summary>The line above the list that shows the current folder.</summary>
		public override ChangeNotifiable CreateHandle(Context context)
		{
			ChangeNotifiable title = new ChangeNotifiable(context);
			title.SetEditable(false);
			return title;
		}

		/// <summary>The storage roots: the mounted drives that are ready.</summary>
		public override ItemList<INode> CreateItems()
		{
			ItemList<INode> roots = new ItemList<INode>();
			foreach (DriveInfo drive in DriveInfo.GetDrives().Where(drive => drive.IsReady && (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable)))
			{
				roots.Add(new NodeWrapper(drive.RootDirectory.FullName));
			}
			return roots;
		}
	}
}
