using App.Core;

namespace App.Ui
{
	public partial class MainWindow4
	{
		/// <summary>
		/// Builds the window and loads its content, as the constructor with a model does.
		/// </summary>
		private void s()
		{
			Initialize();
			OnLoad();
		}

		/// <summary>
		/// Attaches the window to a model at an index.
		/// </summary>
		private void w(DefaultModel model, int index)
		{
			owner = model;
			SetIndex(index, model);
			OnParentChanged(model);
		}
	}
}
