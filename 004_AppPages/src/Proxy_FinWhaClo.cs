/*
 * Pairs thin generic forwarders with integer id tables and a few handler objects that are built
 * when their type is first initialised. Each ResponseHelpers method makes one call or assignment
 * on its real arguments. Where a method returns an object, it narrows it with as, so a result of
 * the wrong type comes back as null instead of throwing. ViewIds and drawable set their ids
 * inline, while raw and ResourceIndex fill theirs in static constructors, which the runtime runs
 * once before any field is first read. RequestHandlers' internal methods pass
 * ResourceTable.PrimaryCategory to private per-category versions.
 */
namespace App.Pages {
	using System.Net.Http;
	public partial class ResponseHelpers {
		/// <summary>
		/// Assigns the content object straight to the response's Content property, replacing
		/// whatever was set before. The generic constraints let callers pass subclasses of
		/// HttpContent and HttpResponseMessage without casting.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetResponseContent<T0, T1>(T1 response, T0 content, short reserved1, char reserved2) where T0 : System.Net.Http.HttpContent where T1 : System.Net.Http.HttpResponseMessage {
			response.Content = content;
		}
		/// <summary>
		/// Passes codec to the target's uu member as given. If target is a null reference, the call
		/// throws NullReferenceException.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void DispatchUpdate<T0, T1>(T1 target, T0 codec, short reserved1, short reserved2) where T0 : global::Interop.Codec where T1 : global::Contracts.ChangeNotifiable {
			target.uu(codec);
		}
		/// <summary>
		/// Forwards widget and layout to box's d member in that argument order. T1 must derive from
		/// Gtk.Widget, so only GTK widgets can be passed here.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void BindWidget<T0, T1, T2>(T0 box, T1 widget, T2 layout, int reserved1, int reserved2) where T0 : global::Contracts.Box2 where T1 : global::Gtk.Widget where T2 : global::Contracts.Box2.Layout {
			box.d(widget, layout);
		}
		/// <summary>
		/// Looks up handle through Interop.IResult.a and narrows the object with as. A lookup
		/// result that is null or is not a Resource comes back as null rather than throwing, so
		/// callers must check for null.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Resource ResolveHandle(int handle, short reserved1, short reserved2) {
			object result = global::Interop.IResult.a(handle);
			return result as Resource;
		}
		/// <summary>
		/// Returns the long that Interop.BoxedValue.r yields for the resource. T0 is constrained to
		/// Resource, so any Resource subtype can be passed without a cast.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static long ComputeLength<T0>(T0 resource, int reserved1, char reserved2) where T0 : Resource {
			return global::Interop.BoxedValue.r(resource);
		}
		/// <summary>
		/// Asks source's v member for an object tied to resource and narrows it with as. As in
		/// ResolveHandle, a null or differently typed result is returned as null.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static global::Interop.Counter2 FindMatch<T0, T1>(T1 source, T0 resource, char reserved1, char reserved2) where T0 : Resource where T1 : global::Interop.IHandlerSource {
			object result = source.v(resource);
			return result as global::Interop.Counter2;
		}
		/// <summary>
		/// Invokes target's b member once with no arguments, and nothing is returned to the caller.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ExecuteAction<T0>(T0 target, short reserved1, char reserved2) where T0 : global::o.IFactory {
			target.b();
		}
        /// <summary>
        /// These ids are negative and so cannot clash with the positive generated numbers in
        /// raw and ResourceIndex.
        /// </summary>
        public static partial class ViewIds {
            /// <summary>
            /// These values repeat those in drawable (-11111 and -11112), so an id alone does not
            /// show which of the two classes it came from. They are plain mutable statics, so any
            /// code can reassign them.
            /// </summary>
            public static int action_search = -11111;
            public static int toolbar = -11112;
        }
        public static partial class drawable {
            /// <summary>
            /// Ids run downward by one from -11111 to -11113. The first two equal the values in
            /// ViewIds.
            /// </summary>
            public static int geturl = -11111;
            public static int empty = -11112;
            public static int folder = -11113;
        }
        public static partial class raw {
            /// <summary>
            /// These fields get no initialiser here and are set in the static constructor below.
            /// That constructor runs before any field is first read, so callers never see the
            /// default 0.
            /// </summary>
            public static int eula;
            public static int gtm_analytics;
            public static int mimetypes;
            public static int mediareaderlicense;
            public static int sqlitenetplclicense;
            public static int sqlitenetwp8license;
            static raw() {
                // Values rise by one in declaration order. eula gets 2131034112, and
                // sqlitenetwp8license, the sixth field, gets 2131034112 + 5 = 2131034117. A new
                // entry needs a value not already used by another raw field.
                eula = 2131034112;
                gtm_analytics = 2131034113;
                mimetypes = 2131034114;
                mediareaderlicense = 2131034115;
                sqlitenetplclicense = 2131034116;
                sqlitenetwp8license = 2131034117;
            }
        }
		public static partial class ResourceIndex {
			/// <summary>
			/// As in raw, each field is assigned in the static constructor. The letters in the
			/// names follow no order shared with the values, so a name cannot be used to work out
			/// its id.
			/// </summary>
			public static int ResourceIdK;
			public static int ResourceIdT;
			public static int ResourceIdN;
			public static int ResourceIdX;
			public static int ResourceIdY;
			public static int ResourceIdC;
			public static int ResourceIdU;
			public static int ResourceIdI;
			public static int ResourceIdD;
			public static int ResourceIdP;
			public static int ResourceIdG;
			public static int ResourceIdR;
			public static int ResourceIdM;
			public static int ResourceIdH;
			public static int ResourceIdE;
			public static int ResourceIdA;
			public static int ResourceIdV;
			public static int ResourceIdL;
			public static int ResourceIdO;
			public static int ResourceIdB;
			public static int ResourceIdQ;
			public static int ResourceIdW;
			public static int ResourceIdF;
			public static int ResourceIdJ;
			public static int ResourceIdS;
			public static int ResourceIdZ;
			public static int ResourceIdTk;
			public static int ResourceIdTt;
			public static int ResourceIdTn;
			public static int ResourceIdTx;
			public static int ResourceIdTy;
			public static int ResourceIdTc;
			public static int ResourceIdTu;
			public static int ResourceIdAws;
			public static int ResourceIdTd;
			public static int ResourceIdTp;
			public static int ResourceIdTg;
			public static int ResourceIdTr;
			public static int ResourceIdTm;
			public static int ResourceIdTh;
			public static int ResourceIdTe;
			public static int ResourceIdTa;
			public static int ResourceIdTv;
			public static int ResourceIdTl;
			public static int ResourceIdTo;
			public static int ResourceIdTb;
			public static int ResourceIdTq;
			public static int ResourceIdTw;
			public static int ResourceIdTf;
			public static int ResourceIdTj;
			public static int ResourceIdTs;
			public static int ResourceIdTz;
			public static int ResourceIdNk;
			public static int ResourceIdNt;
			public static int ResourceIdNn;
			public static int ResourceIdNx;
			public static int ResourceIdNy;
			public static int ResourceIdNc;
			public static int ResourceIdNu;
			public static int ResourceIdNi;
			public static int ResourceIdNd;
			public static int ResourceIdNp;
			public static int ResourceIdNg;
			public static int ResourceIdNr;
			public static int ResourceIdNm;
			public static int ResourceIdNh;
			public static int ResourceIdNe;
			public static int ResourceIdNa;
			public static int ResourceIdNv;
			public static int ResourceIdNl;
			public static int ResourceIdNb;
			public static int ResourceIdNq;
			public static int ResourceIdNw;
			public static int ResourceIdNf;
			public static int ResourceIdNj;
			public static int ResourceIdNs;
			public static int ResourceIdNz;
			public static int ResourceIdXk;
			public static int ResourceIdXt;
			public static int ResourceIdXn;
			public static int ResourceIdXx;
			public static int ResourceIdXy;
			public static int ResourceIdXc;
			public static int ResourceIdXu;
			public static int ResourceIdXi;
			public static int ResourceIdXd;
			public static int ResourceIdXp;
			public static int ResourceIdXg;
			public static int ResourceIdXr;
			public static int ResourceIdXm;
			public static int ResourceIdXh;
			public static int ResourceIdXe;
			public static int ResourceIdXa;
			public static int ResourceIdXv;
			public static int ResourceIdXl;
			public static int ResourceIdXo;
			public static int ResourceIdXb;
			public static int ResourceIdXq;
			public static int ResourceIdXw;
			public static int ResourceIdXf;
			public static int ResourceIdXj;
			public static int ResourceIdXs;
			public static int ResourceIdXz;
			public static int ResourceIdYk;
			public static int ResourceIdYt;
			public static int ResourceIdYn;
			public static int ResourceIdYx;
			public static int ResourceIdYy;
			public static int ResourceIdYc;
			public static int ResourceIdYu;
			public static int ResourceIdYi;
			public static int ResourceIdYd;
			public static int ResourceIdYp;
			public static int ResourceIdYg;
			public static int ResourceIdYr;
			public static int ResourceIdYm;
			public static int ResourceIdYh;
			public static int ResourceIdYe;
			public static int ResourceIdYa;
			public static int ResourceIdYv;
			public static int ResourceIdYl;
			public static int ResourceIdYo;
			public static int ResourceIdYb;
			public static int ResourceIdYq;
			public static int ResourceIdYw;
			public static int ResourceIdYf;
			public static int ResourceIdYj;
			public static int ResourceIdYs;
			public static int ResourceIdYz;
			public static int ResourceIdCk;
			public static int ResourceIdCt;
			public static int ResourceIdCn;
			public static int ResourceIdCx;
			public static int ResourceIdCy;
			public static int ResourceIdCc;
			public static int ResourceIdCu;
			public static int ResourceIdCi;
			public static int ResourceIdCd;
			public static int ResourceIdCp;
			public static int ResourceIdCg;
			public static int ResourceIdCr;
			public static int ResourceIdCm;
			static ResourceIndex() {
                // The positive ids here all fall between 2131165184 (ResourceIdYv) and 2131165381
                // (ResourceIdXm). They are assigned in an order unrelated to their size, so
                // finding a free value means scanning the whole list.
                ResourceIdK = 2131165367;
                ResourceIdT = 2131165252;
                ResourceIdN = 2131165251;
                ResourceIdX = 2131165253;
                ResourceIdY = 2131165289;
                ResourceIdC = 2131165363;
                ResourceIdU = 2131165370;
                ResourceIdI = 2131165302;
                ResourceIdD = 2131165301;
                ResourceIdP = 2131165274;
                ResourceIdG = 2131165368;
                ResourceIdR = 2131165372;
                ResourceIdM = 2131165361;
                ResourceIdH = 2131165365;
                ResourceIdE = 2131165366;
                ResourceIdA = 2131165364;
                ResourceIdV = 2131165268;
                ResourceIdL = 2131165269;
                ResourceIdO = 2131165264;
                ResourceIdB = 2131165369;
                ResourceIdQ = 2131165371;
                ResourceIdW = 2131165317;
                ResourceIdF = 2131165340;
                ResourceIdJ = 2131165313;
                ResourceIdS = 2131165341;
                ResourceIdZ = 2131165186;
                ResourceIdTk = 2131165350;
                ResourceIdTt = 2131165337;
                ResourceIdTn = 2131165305;
                ResourceIdTx = 2131165320;
                ResourceIdTy = 2131165351;
                ResourceIdTc = 2131165338;
                ResourceIdTu = 2131165254;
                ResourceIdAws = 2131165376;
                ResourceIdTd = 2131165334;
                ResourceIdTp = 2131165373;
                ResourceIdTg = 2131165354;
                ResourceIdTr = 2131165285;
                ResourceIdTm = 2131165349;
                ResourceIdTh = 2131165311;
                ResourceIdTe = 2131165298;
                ResourceIdTa = 2131165314;
                ResourceIdTv = 2131165189;
                ResourceIdTl = 2131165188;
                ResourceIdTo = 2131165331;
                ResourceIdTb = 2131165187;
                ResourceIdTq = 2131165335;
                ResourceIdTw = 2131165309;
                ResourceIdTf = 2131165378;
                ResourceIdTj = 2131165347;
                ResourceIdTs = 2131165257;
                ResourceIdTz = 2131165345;
                ResourceIdNk = 2131165324;
                ResourceIdNt = 2131165299;
                ResourceIdNn = 2131165377;
                ResourceIdNx = 2131165255;
                ResourceIdNy = 2131165316;
                ResourceIdNc = 2131165318;
                ResourceIdNu = 2131165346;
                ResourceIdNi = 2131165258;
                ResourceIdNd = 2131165263;
                ResourceIdNp = 2131165306;
                ResourceIdNg = 2131165327;
                ResourceIdNr = 2131165360;
                ResourceIdNm = 2131165250;
                ResourceIdNh = 2131165270;
                ResourceIdNe = 2131165339;
                ResourceIdNa = 2131165343;
                ResourceIdNv = 2131165256;
                ResourceIdNl = 2131165300;
                ResourceIdNb = 2131165295;
                ResourceIdNq = 2131165359;
                ResourceIdNw = 2131165326;
                ResourceIdNf = 2131165280;
                ResourceIdNj = 2131165287;
                ResourceIdNs = 2131165288;
                ResourceIdNz = 2131165353;
                ResourceIdXk = 2131165355;
                ResourceIdXt = 2131165307;
                ResourceIdXn = 2131165290;
                ResourceIdXx = 2131165292;
                ResourceIdXy = 2131165278;
                ResourceIdXc = 2131165322;
                ResourceIdXu = 2131165323;
                ResourceIdXi = 2131165262;
                ResourceIdXd = 2131165261;
                ResourceIdXp = 2131165284;
                ResourceIdXg = 2131165283;
                ResourceIdXr = 2131165333;
                ResourceIdXm = 2131165381;
                ResourceIdXh = 2131165328;
                ResourceIdXe = 2131165375;
                ResourceIdXa = 2131165352;
                ResourceIdXv = 2131165282;
                ResourceIdXl = 2131165330;
                ResourceIdXo = 2131165272;
                ResourceIdXb = 2131165342;
                ResourceIdXq = 2131165348;
                ResourceIdXw = 2131165303;
                ResourceIdXf = 2131165265;
                ResourceIdXj = 2131165379;
                ResourceIdXs = 2131165362;
                ResourceIdXz = 2131165315;
                ResourceIdYk = 2131165357;
                ResourceIdYt = 2131165281;
                ResourceIdYn = 2131165356;
                ResourceIdYx = 2131165286;
                ResourceIdYy = 2131165308;
                ResourceIdYc = 2131165325;
                ResourceIdYu = 2131165260;
                ResourceIdYi = 2131165276;
                ResourceIdYd = 2131165271;
                ResourceIdYp = 2131165296;
                ResourceIdYg = 2131165332;
                ResourceIdYr = 2131165294;
                ResourceIdYm = 2131165310;
                ResourceIdYh = 2131165336;
                ResourceIdYe = 2131165297;
                ResourceIdYa = 2131165185;
                ResourceIdYv = 2131165184;
                ResourceIdYl = 2131165344;
                ResourceIdYo = 2131165319;
                ResourceIdYb = 2131165266;
                ResourceIdYq = 2131165267;
                ResourceIdYw = 2131165380;
                ResourceIdYf = 2131165329;
                ResourceIdYj = 2131165273;
                ResourceIdYs = 2131165358;
                ResourceIdYz = 2131165275;
                ResourceIdCk = 2131165291;
                ResourceIdCt = 2131165304;
                ResourceIdCn = 2131165312;
                ResourceIdCx = 2131165374;
                ResourceIdCy = 2131165321;
                ResourceIdCc = 2131165279;
                ResourceIdCu = 2131165293;
                // The last six ids are negative and count down by one from -2001 to -2006, which
                // keeps them outside the positive range above.
                ResourceIdCi = -2001;
                ResourceIdCd = -2002;
                ResourceIdCp = -2003;
                ResourceIdCg = -2004;
                ResourceIdCr = -2005;
                ResourceIdCm = -2006;
			}
		}
	}
	internal sealed partial class ServiceRegistry {
		/// <summary>
		/// ResolvedHandler, PrimaryHandle, ToolkitBinding, OutputSink and YieldSource have no
		/// initialiser, so they hold null until assigned, and nothing in this class assigns them.
		/// </summary>
		internal static Resource ResolvedHandler, PrimaryHandle;
		internal static global::Interop.od ToolkitBinding;
		internal static global::Interop.ox OutputSink;
		internal static global::Interop.os YieldSource;
		/// <summary>
		/// Built once, during type initialisation, by passing the string from
		/// StringDecoder.LookupPrimary to EndpointParser.ConvertFromString. If that throws, every
		/// later use of ServiceRegistry fails with TypeInitializationException.
		/// </summary>
		internal static Resource SharedInstance = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(4, null, 1138035183), 714, 'ʛ');
	}
	internal sealed partial class RequestHandlers {
		/// <summary>
		/// Computed the same way from StringHelper.DecodeCachedString during static initialisation.
		/// Being readonly, it cannot be reassigned afterwards.
		/// </summary>
		private static readonly Resource address = EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '5', 649111235, 6), 490, 'ƻ');
		/// <summary>
		/// These are three read-only width and height pairs: 728 by 90, 480 by 60 and 320 by 50,
		/// each stored as a separate int.
		/// </summary>
		private static readonly int firstWidth = 728;
		private static readonly int firstHeight = 90;
		private static readonly int secondWidth = 480;
		private static readonly int secondHeight = 60;
		private static readonly int thirdWidth = 320;
		private static readonly int thirdHeight = 50;

		/// <summary>
		/// Forwards to ResolveCategory with ResourceTable.PrimaryCategory. As written, that method
		/// returns null for every context and index, so callers must treat a null EventData as a
		/// normal result.
		/// </summary>
		internal static global::Contracts.EventData Resolve(global::Contracts.Context context, int index) {
			return ResolveCategory(context, ResourceTable.PrimaryCategory, index);
		}

		private static global::Contracts.EventData ResolveCategory(global::Contracts.Context context, CodeConstants.Category category, int index) {
			return null;
		}

		/// <summary>
		/// Prepare, ApplyDefault and Attach follow the same pattern as Resolve. The internal entry
		/// fixes the category to ResourceTable.PrimaryCategory and hands its other arguments
		/// unchanged to the private per-category method.
		/// </summary>
		internal static void Prepare(global::Contracts.Context context) {
			PrepareCategory(context, ResourceTable.PrimaryCategory);
		}

		private static void PrepareCategory(global::Contracts.Context context, CodeConstants.Category category) {
		}

		private static void ApplyCategory(global::Contracts.Context context, CodeConstants.Category category) {
		}

		internal static void ApplyDefault(global::Contracts.Context context) {
			ApplyCategory(context, ResourceTable.PrimaryCategory);
		}

		/// <summary>
		/// Calls ControlHost.ResolveState with the fixed arguments false, 361 and 326 on each
		/// invocation and returns its result, and nothing is stored here between calls.
		/// </summary>
		internal static Flag CreateDescriptor() {
			return ControlHost.ResolveState(false, 361, 326);
		}

		/// <summary>
		/// Passes context and data to AttachCategory exactly as given, together with the primary
		/// category.
		/// </summary>
		internal static void Attach(global::Contracts.Context context, global::Contracts.EventData data) {
			AttachCategory(context, ResourceTable.PrimaryCategory, data);
		}

		private static void AttachCategory(global::Contracts.Context context, CodeConstants.Category category, global::Contracts.EventData data) {
		}
	}
}
