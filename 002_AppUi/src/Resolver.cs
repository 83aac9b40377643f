using System;
using App.Core;

namespace App.Ui
{
	/// <summary>
	/// Turns a name into its text from the loaded resource values.
	/// </summary>
	public class Resolver
	{
		public static readonly Resolver Default = new Resolver();

		public ResolveResult Resolve(TextValue name, object context)
		{
			object text = name == null ? null : ConfigLoader.ObjectCache.Get((string)name);
			if (!(text is string))
				throw new ResolveException("no text for " + (string)name);
			return new ResolveResult { Value = (string)text };
		}
	}

	public class ResolveResult
	{
		public TextValue Value;
	}

	public class ResolveException : Exception
	{
		public ResolveException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// What a notice shows: its number and its message.
	/// </summary>
	public class PageInfo
	{
		public int Number;
		public TextValue Content;
	}

	/// <summary>
	/// Which thread a Scheduler runs its work on: Create gives the main loop.
	/// </summary>
	public class Factory : Flag2
	{
		public static Factory Create()
		{
			return new Factory { Enabled = true };
		}
	}

	/// <summary>
	/// Runs an action after a delay, on the main loop or on a worker as its Factory says.
	/// </summary>
	public class Scheduler : TaskRunner
	{
		public Scheduler(Factory factory) : base(factory)
		{
		}

		public void Schedule(Action action, long delay)
		{
			ScheduleDelayed(action, delay);
		}
	}
}
