using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The history page (J19): the complete downloads in the page's list
	/// (FileBrowserWindow.Window, a TreeStoreItem), shown through the same adapter as the
	/// downloads list. The page follows the reset broadcast of the download service.
	/// </summary>
	public partial class MainPage
	{
		private DownloadHandler history;

		private IChild historyReceiver;

		/// <summary>Builds the rows of the complete downloads and shows them in the page's list.</summary>
		internal void Attach(Context target)
		{
			ItemList<PropertyBag> rows = new ItemList<PropertyBag>();
			Resource nameKey = EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(PageBuilder), null, 422490612, 6), 987, 'Ί');
			foreach (ArchiveReader reader in LedgerWriter.CollectMatches((Flag)true))
			{
				PropertyBag row = new PropertyBag();
				Accessor<Resource, object> values = (Accessor<Resource, object>)row;
				values.b(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3, '^', 4, 1054164681), 567, 'ɦ'), reader);
				values.b(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3, '\'', 11, 1054164681), 108, '='), reader);
				values.b((Resource)NativeBridge.DecodeString(7, 1286139719, null), reader.Index);
				values.b(nameKey, reader.Header);
				rows.Add(row);
			}
			if (CodeEmitter.ActiveRow == null)
			{
				CodeEmitter.ActiveRow = CodeEmitter.CreateRow((Context2)target);
			}
			history = new DownloadHandler(target, rows, CodeEmitter.GetHistoryFileRow(target), new Resource[] { nameKey }, new int[] { StringTable.id.FILE_NAME }, StringTable.drawable.download_small, CodeEmitter.ActiveRow);
			if (FileBrowserWindow.Window != null)
			{
				TransportException.Subscribe<Dialog2, IPresenter>(FileBrowserWindow.Window, history, 846, 845);
			}
			if (historyReceiver == null)
			{
				historyReceiver = new HistoryReceiver(this, target);
				((Context2)target).d(historyReceiver, new IParent(StringTable2.SummaryText));
			}
		}

		/// <summary>The reset broadcast of the service: the history is built again.</summary>
		private sealed class HistoryReceiver : IChild
		{
			private readonly MainPage page;

			private readonly Context target;

			internal HistoryReceiver(MainPage page, Context target)
			{
				this.page = page;
				this.target = target;
			}

			public override void Evaluate(Context2 receiverContext, ConfigSource intent)
			{
				page.Attach(target);
			}
		}
	}
}
