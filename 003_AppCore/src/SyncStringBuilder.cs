/*
 * Wraps a StringBuilder so that appends, byte writes and text reads each run while holding a
 * Monitor lock on the instance itself. Every locked method passes a lockTaken flag to
 * SyncHelper.EnterLock, and its finally calls Monitor.Exit only if that flag was set. The lock is
 * therefore released when an exception escapes, and it is never exited when it was not taken. The
 * static Format helper takes no lock and only formats when its two integers XOR to 62.
 */
using System;
namespace App.Core {
	public partial class SyncStringBuilder {
		/// <summary>
		/// Owned by this instance; the locked methods are the ones that read or change it.
		/// </summary>
		private System.Text.StringBuilder builder;
		public SyncStringBuilder(string text) {
			builder = new System.Text.StringBuilder(text);
		}

		public void WriteBytes(byte[] data, int offset, int count) {
			byte[] copy = null;
			SyncStringBuilder lockTarget = this;
			bool lockTaken = false;
			try {
				SyncHelper.EnterLock<object>(lockTarget, ref lockTaken, '́', 828);
				// A new array of count bytes is allocated inside the lock. A negative count throws
				// here, and the finally still releases the lock.
				copy = new byte[count];
				CopyBytes<System.Array, System.Array>(data, copy, count, 11, 55);
				AppendBytes<object, System.Text.StringBuilder>(builder, copy, 384, 429);
			} finally {
				if (lockTaken) {
					System.Threading.Monitor.Exit((object)lockTarget);
				}
			}

		}

		public SyncStringBuilder Append(string text) {
			SyncStringBuilder result = default(SyncStringBuilder), lockTarget;
			lockTarget = this;
			bool lockTaken = false;
			try {
				SyncHelper.EnterLock<object>(lockTarget, ref lockTaken, 'ʖ', 747);
				builder.Append(text);
				// Returns the same instance so that appends can be chained.
				result = this;
			} finally {
				if (lockTaken) {
					System.Threading.Monitor.Exit((object)lockTarget);
				}
			}

			return result;
		}
		public SyncStringBuilder() {
			builder = new System.Text.StringBuilder();
		}
		public SyncStringBuilder(int capacity) {
			builder = new System.Text.StringBuilder(capacity);
		}

		public override string ToString() {
			SyncStringBuilder lockTarget = this;
			bool lockTaken = false;
			string text;
			try {
				SyncHelper.EnterLock<object>((lockTarget = this), ref lockTaken, '\u0382', 1023);
				text = BufferWriter.ToText<object>(builder, 'ŭ', 294);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit((object)lockTarget);
			}

			return text;
		}
		public TextValue Build() {
			SyncStringBuilder lockTarget = this;
			bool lockTaken = false;
			try {
				SyncHelper.EnterLock<object>(lockTarget, ref lockTaken, 'Ɓ', 508);
				// The return sits inside try, so the finally releases the lock after the text has
				// been produced and cast.
				return (TextValue)BufferWriter.ToText<object>(builder, '˭', 678);
			} finally {
				if (lockTaken) {
					System.Threading.Monitor.Exit((object)lockTarget);
				}
			}

		}
		[System.Security.SecuritySafeCritical]
		internal static string Format<T0, T1>(T0 format, T1 argument, int key, int check) where T0 : class {
			string result = null;
			// Formats only when key XOR check is 62; TextValue.Join passes 922 and 932, whose XOR
			// is 62. Any other pair returns null. A null format makes string.Format throw.
			if ((key ^ check) == 62) {
				result = string.Format((string)(object)format, (object)argument);
			}

			return result;
		}
	}
}
