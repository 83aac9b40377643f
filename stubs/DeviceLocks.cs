using System;
using System.Collections.Generic;

// Stand-in for the Android power and wifi services (PowerManager with its wake locks, WifiManager
// with its wifi locks). A desktop has no such locks: these only keep the count of who holds them,
// so that the download service can take and give them back as it did on Android; nothing in the
// system is kept awake by them.
namespace Stubs
{
	/// <summary>
	/// Stands for an Android wake lock or wifi lock. Counted (the default): each Acquire needs its
	/// own Release, and a Release with nothing held throws, as on Android. Not counted: one Release
	/// ends any number of Acquire calls.
	/// </summary>
	public class DeviceLock
	{
		private readonly object sync = new object();
		private bool referenceCounted = true;
		private int count;

		public DeviceLock(string tag)
		{
			Tag = tag;
		}

		/// <summary>The name the lock was made with.</summary>
		public string Tag { get; private set; }

		public void SetReferenceCounted(bool counted)
		{
			lock (sync)
			{
				referenceCounted = counted;
			}
		}

		public void Acquire()
		{
			lock (sync)
			{
				if (referenceCounted || count == 0)
				{
					count++;
				}
			}
		}

		public void Release()
		{
			lock (sync)
			{
				if (!referenceCounted)
				{
					count = 0;
					return;
				}
				if (count == 0)
				{
					throw new InvalidOperationException("Lock under-locked: " + Tag);
				}
				count--;
			}
		}

		public bool IsHeld()
		{
			lock (sync)
			{
				return count > 0;
			}
		}
	}

	/// <summary>
	/// Stands for the Android PowerManager: it hands out wake locks and tells whether any of them
	/// is held.
	/// </summary>
	public class PowerService
	{
		private readonly List<DeviceLock> locks = new List<DeviceLock>();

		/// <summary>Registers a lock made by a subclass so that IsKeptAwake sees it.</summary>
		protected T Track<T>(T made) where T : DeviceLock
		{
			lock (locks)
			{
				locks.Add(made);
			}
			return made;
		}

		/// <summary>True while any lock handed out by this service is held.</summary>
		public bool IsKeptAwake()
		{
			lock (locks)
			{
				return locks.Exists(item => item.IsHeld());
			}
		}
	}

	/// <summary>
	/// Stands for the Android WifiManager: it hands out wifi locks. The network of the desktop is
	/// not switched by the program, so Enabled only records what was asked.
	/// </summary>
	public class WifiService
	{
		/// <summary>The lock mode that keeps the network fully on (WIFI_MODE_FULL).</summary>
		public const int FullMode = 1;

		/// <summary>The lock mode for low latency (WIFI_MODE_FULL_HIGH_PERF).</summary>
		public const int HighPerformanceMode = 3;

		/// <summary>Whether the program asked for the network to be on.</summary>
		public bool Enabled = true;
	}
}
