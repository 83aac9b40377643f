/*
 * Holds three Resource references and a long tick count.
 */
using Interop;

namespace App.Pages
{
	internal sealed partial class Scheduler
	{
		internal Resource Primary;

		internal Resource Secondary;

		internal Resource Fallback;

		internal long Ticks;
	}
}
