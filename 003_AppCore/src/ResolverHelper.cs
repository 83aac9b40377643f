/*
 * Keeps three process-wide static integer settings, each starting at zero. It also offers two
 * gated helpers: one draws a random number and the other returns the module of a type.
 */
using System;
using System.Reflection;
namespace App.Core {
	public class ResolverHelper {
		private static int threshold = 0;
		private static int offset = 0;
		private static int capacity = 0;
		public static int Threshold {
			get { return threshold; }
			set {
				threshold = value;
			}
		}
		public static int Offset {
			get { return offset; }
			set { offset = value; }
		}
		public static int Capacity {
			get {
				return capacity;
			}
			set {
				capacity = value;
			}
		}
		[System.Security.SecuritySafeCritical]
		internal static int NextRandom<T0>(T0 random, int maxValue, int key, int check) where T0 : Random {
			// Random.Next is called only when key equals check, so their XOR is zero. Any mismatch
			// returns the constant 8 instead of a random value.
			if ((check ^ key) != 0) {
				return 8;
			}
			return random.Next(maxValue);
		}
		[System.Security.SecuritySafeCritical]
		internal static Module ResolveModule<T0>(T0 type, int key, short check) where T0 : Type {
			// The type's Module is returned only when check XOR key is 21; otherwise the result is
			// null.
			if ((check ^ key) != 21) {
				return null;
			} else {
				return ((Type)type).Module;
			}
		}
	}
}
