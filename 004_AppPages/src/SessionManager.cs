using Contracts;
using Interop;

namespace App.Pages
{
	internal sealed partial class SessionManager
	{
		private static Collection collection;
		private static Factory.Store store;

		internal static void EnsureInitialized()
		{
			if (collection != null && StringTables.IsReady<Collection>(collection, 471, 415))
			{
				PageHelpers.InvokeVisitor<Collection>(collection, 126, 63);
			}

			if (store != null && store.r())
			{
				store.w();
			}
		}

		internal static void ConfigureSession(Context context, Resource resource)
		{
			if (collection == null)
			{
				collection = MainPage.ResolveValue<hl, Resource>(
					(hl)TreeNodeOps.ResolveItem<Resource, Context2>(context, EndpointParser.ConvertFromString<string>(Context2.g, 254, '¯'), '\u009C', 'Ç'),
					hl.b,
					resource,
					324,
					'Ě');
				WidgetHelpers.SendFlag<Collection>(collection, false, 'ȉ', 605);
			}

			if (store == null)
			{
				store = ((Factory)TreeNodeOps.ResolveItem<Resource, Context2>(context, EndpointParser.ConvertFromString<string>(Context2.b, 846, '̟'), 'Î', '\u0095'))
					.b(StringDecoder2.DecodeString(1479465850, 2, typeof(StringTable)));
				store.q(false);
			}

			if (!collection.j())
			{
				collection.a();
			}

			if (!store.r())
			{
				store.g();
			}
		}
	}
}
