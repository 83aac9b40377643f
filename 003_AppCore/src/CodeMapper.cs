/*
 * Turns a mode into an exit code: write mode gives 64, read mode gives 48, and any other mode
 * gives 0. The code and marker arguments are ignored. WriteMode is tested first, so it wins if
 * both constants are equal.
 */
using System;

namespace App.Core {
	public class CodeMapper {
		public int Index;
		public static int Mode;
		public static int MapExitCode(int code, int mode, Marker marker) {
			if (mode == StatusCodes2.WriteMode) return 64;
			if (mode == StatusCodes2.ReadMode) return 48;
			return 0;
		}
	}
}
