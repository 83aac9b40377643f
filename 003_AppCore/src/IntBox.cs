/*
 * Wraps one integer fixed at construction, with no member exposing it.
 */
using System.Security.Principal;

namespace App.Core {
	public class IntBox {
		private int value;
		public IntBox(int value) {
			this.value = value;
		}
	}
}
