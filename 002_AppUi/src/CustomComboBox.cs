/*
 * Gtk combo box tied to an owner context, holding an optional entry array and a caller-set
 * selected value; setting the current index registers the box with its owner when that owner is a
 * MainWindow4.
 */
using Gtk;
using App.Core;

namespace App.Ui {
	public class CustomComboBox:ComboBox {
		
		private string[] entries;
		private object selectedValue;
		private int currentIndex;
		public AppContext2 Owner;
		
		public void SetSelectedValue (object o) {
			selectedValue = o;
		}
		
		public object GetSelectedValue () {
			return selectedValue;
		}
		
		/// <summary>
		/// The index is stored first, then passed with this box to AddWidget; with any other owner
		/// type, or a null owner, only the stored index changes.
		/// </summary>
		public void SetCurrentIndex (int i) {
			currentIndex = i;
			MainWindow4 iCombo = Owner as MainWindow4;
			if (iCombo == null)
				return;
			iCombo.AddWidget (i, this);
			}
		
		public CustomComboBox (AppContext2 t) {
			Owner = t;
			}
		
		public CustomComboBox (AppContext2 t, string[] q) : base (q) {
			Owner = t;
			entries = q;
			}
		
		public int SelectedIndex {
			get {
				return Active;
				} set {
				Active = value;
				}
			}
		}
	}
