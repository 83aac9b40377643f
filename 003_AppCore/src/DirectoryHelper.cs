/*
 * Creates a directory from a path object, but only when its two integer arguments match.
 */
using System.IO;
using System.Security.Principal;

namespace App.Core {
	public class DirectoryHelper {
		public static long Zero() {
			return 0L;
		}
		[System.Security.SecuritySafeCritical]
		internal static DirectoryInfo EnsureDirectory<T0>(T0 path, int key, int check) where T0 : class {
			// Runs only when check XOR key equals 71; any other pair returns null without touching
			// the file system. The path must really be a string, or the cast throws.
			if ((check ^ key) != 71) {
				return null;
			} else {
				return Directory.CreateDirectory((string)(object)path) as DirectoryInfo;
			}
		}
	}
}
