/*
 * Declares an exception type that carries no message, inner exception or extra data.
 */
using System;

namespace App.Core {
	public class AppException : Exception {
		public AppException() {
		}
	}
}
