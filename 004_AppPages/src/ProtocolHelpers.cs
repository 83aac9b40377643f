using System;
using System.Security;
using Contracts;
using Interop;

namespace App.Pages
{
	internal sealed partial class ProtocolHelpers
	{
		public static AppOptions NullPassthrough(AppOptions options)
		{
			return null;
		}

		[SecuritySafeCritical]
		internal static Flag SelectByFlag(Flag flag, int key, char check)
		{
			return !flag;
		}

		[SecuritySafeCritical]
		internal static int MaxOf(int first, int second, int key, char check)
		{
			return Math.Max(first, second);
		}

		[SecuritySafeCritical]
		internal static void SetFlag<TFactory>(TFactory factory, bool value, char key, char check)
			where TFactory : Factory
		{
			factory.h(value);
		}

		[SecuritySafeCritical]
		internal static void RenderPart<TDispatcher, TApplicable, TRequest>(TDispatcher dispatcher, TRequest request, float x, float y, TApplicable applicable, short key, short check)
			where TDispatcher : IDispatcher2
			where TApplicable : IApplicable
			where TRequest : IRequest
		{
			dispatcher.p(request, x, y, applicable);
		}

		[SecuritySafeCritical]
		internal static HandleSource WrapHandle<TContext>(TContext context, char key, short check)
			where TContext : Context2
		{
			return cc.la(context);
		}

		[SecuritySafeCritical]
		internal static IApplicable.ym FetchYm<TApplicable>(TApplicable applicable, short key, int check)
			where TApplicable : IApplicable
		{
			return applicable.m();
		}
	}
}
