using System;
using Gtk;
using System.Runtime;


namespace App.Ui {
	/// <summary>
	/// A GTK button that binds handlers and offers small widget helpers.
	/// </summary>
	public class EventBinder : ValueButton {

		//
		// Block: CONSTRUCTOR
		//

		public EventBinder(Core.AppContext2 context) : base(context) {
			base.Host = context;
		}

		//
		// Block: EVENT BINDING
		//
		public void BindButton(CustomWidget.SizeHandlerHolder holder) {
			PageItem.EventForwarder.h
			<global::System.EventHandler, 
				global::Gtk.Button>(this, holder.Callback, 658, 677);
		}

		//
		// Block: VIEW HANDLERS
		//

		internal static Core.TextValue ConcatValues<T10, T11>(T10 first, T11 second, char key1, short key2) where T10 : class where T11 : Core.TextValue {
			// A key pair that does not XOR to 52 returns null without touching either argument.
			if ((key1 ^ key2) != 52) {
				return null;
			}
			// The first argument is cast to string, so a non-string object throws an invalid cast;
			// the result becomes null when the sum is not a TextValue.
			object result = (string)(object)first + (Core.TextValue)second;
			return result as Core.TextValue;
		}

		internal static Core.TextValue ResolveComparable<T9>(T9 value, int key1, short key2) where T9 : Core.TextValue {
			if ((key2 ^ key1) != 35) {
				return null;
			}
			System.IComparable<Core.TextValue> comparable = value.g();
			// Returns null when the comparable from value.g() is not itself a TextValue.
			return (object)comparable as Core.TextValue;
		}

		internal static global::Gtk.TreeModel GetTreeModel<T2>(T2 view, int key1, char key2) where T2 : TreeView {
			// Callers get null both for a failed key check and for a view with no model.
			if ((key2 ^ key1) != 88) {
				return null;
			}
			return view.Model;
		}

		/// <summary>
		/// Sets the vertical alignment of the widget.
		/// </summary>
		/// <param name="widget">
		/// The widget to align.
		/// </param>
		/// <param name="yalign">
		/// The vertical alignment of the widget.
		/// </param>
		internal static void SetAlignment<T1>(T1 widget, float yalign, short key1, short key2) where T1 : Misc {
			// Only Yalign changes; the horizontal alignment stays as it was.
			if ((key1 ^ key2) == 98) {
				widget.Yalign = yalign;
			}
		}
	}
}
