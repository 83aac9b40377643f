namespace App.Core {
	public partial class SyncStringBuilder {
		[System.Security.SecuritySafeCritical]
		internal static void CopyBytes<T0, T1>(T0 source, T1 target, int count, int key, int check) where T0 : class where T1 : class {
			System.Array.Copy((System.Array)(object)source, (System.Array)(object)target, count);
		}

		/// <summary>
		/// The bytes are appended as UTF-8 text.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void AppendBytes<T0, T1>(T1 builder, T0 bytes, int key, int check) where T1 : class {
			((System.Text.StringBuilder)(object)builder).Append(HashingHelper.GetEncoding(0, 0).GetString((byte[])(object)bytes));
		}
	}
}
