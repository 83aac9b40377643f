using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security;
using Contracts;
using Interop;

namespace App.Pages
{
	internal sealed partial class ChannelPair
	{
		internal Resource Secondary;
		internal Resource Primary;

		internal ChannelPair(Resource primary, Resource secondary)
		{
			this.Primary = primary;
			Secondary = secondary;
		}

		[SecuritySafeCritical]
		internal static void StartSslClient<TStream, THost>(TStream stream, THost targetHost, int key, int check)
			where TStream : SslStream
			where THost : class
		{
			stream.AuthenticateAsClient(targetHost as string);
		}

		[SecuritySafeCritical]
		internal static void WriteBuffer<TStream>(TStream stream, byte[] buffer, int offset, int count, short key, short check)
			where TStream : Stream
		{
			stream.Write(buffer, offset, count);
		}

		[SecuritySafeCritical]
		internal static OperationalStatus GetOperationalStatus<TAdapter>(TAdapter adapter, int key, char check)
			where TAdapter : NetworkInterface
		{
			return adapter.OperationalStatus;
		}

		[SecuritySafeCritical]
		internal static Flag AreEqual(Flag first, Flag second, int key, int check)
		{
			return first == second;
		}

		[SecuritySafeCritical]
		internal static DateTime ReadTimestamp<TOptions>(TOptions options, short key, int check)
			where TOptions : AppOptions
		{
			return options.v();
		}

		[SecuritySafeCritical]
		internal static void Dispatch<TOptions>(TOptions options, bool value, char key, char check)
			where TOptions : AppOptions
		{
			options.k(value);
		}

		[SecuritySafeCritical]
		internal static oh ResolveHandle<TBinding>(TBinding binding, short key, char check)
			where TBinding : Binding
		{
			return binding.w() as oh;
		}

		[SecuritySafeCritical]
		internal static void ApplyFlag<TSource>(TSource source, bool value, char key, int check)
			where TSource : IContainerSource
		{
			source.ym(value);
		}

		[SecuritySafeCritical]
		internal static int CompareHandles<TFirst, TSecond>(TFirst first, TSecond second, char key, int check)
			where TFirst : Resource
			where TSecond : Resource
		{
			return first.x(second);
		}
	}
}
