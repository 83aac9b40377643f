/*
 * Declares a message-free exception type, plus a gated helper that returns Environment.OSVersion.
 */
using System;

namespace App.Core {
	public class UnsupportedPlatformException : Exception {
		public UnsupportedPlatformException() {
		}
		[System.Security.SecuritySafeCritical]
		internal static OperatingSystem GetOperatingSystem(int key, char check) {
			// Only a check XOR key of 21 yields the OS version; any other pair returns null.
			if ((check ^ key) != 21) {
				return null;
			} else {
				return Environment.OSVersion;
			}
		}
	}
}
