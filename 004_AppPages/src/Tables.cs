// Every file names the download states and codes as ErrorCodes (App.Pages.u.ErrorCodes).
global using ErrorCodes = App.Pages.u.ErrorCodes;

using System;
using Contracts;
using Interop;

// The tables of settings, ids and constants of App.Pages (the Android R-like and BuildConfig-like
// static holders). Values written by AppBootstrap.InitializeSettings stay as that code writes
// them; a field that nothing in the program assigns carries its value here, with a comment.
namespace App.Pages
{
	/// <summary>
	/// Switches, texts, limits and window types of the download pages. Most members are written
	/// once by AppBootstrap.InitializeSettings; the rest keep the values given here.
	/// </summary>
	public static partial class StringTable2
	{
		// Window and service types opened by intent (written by InitializeSettings).
		public static IValueSource2 HandlerTypeOne;
		public static IValueSource2 HandlerTypeTwo;
		public static IValueSource2 HandlerTypeThree;
		public static IValueSource2 HandlerTypeFour;
		public static IValueSource2 LeftTypeRef;
		public static IValueSource2 RightTypeRef;
		public static IValueSource2 DefaultTypeRef;

		/// <summary>
		/// Window that SettingsPage opens for a picked category: the settings window
		/// (App.Pages.MainWindow), like RightTypeRef. Nothing assigns it elsewhere.
		/// </summary>
		public static IValueSource2 OtherTypeRef = new IValueSource2(typeof(MainWindow));

		/// <summary>
		/// Window opened for a footer link of a row (ClientRouter, ErrorCode.Code138). It is read
		/// only while IsGlossy is set, which nothing does, so it stays unset.
		/// </summary>
		public static IValueSource2 DefaultHandlerType;

		// Texts (intent actions, broadcast names, keys) written by InitializeSettings.
		public static Resource CaptionText;
		public static Resource DebugText;
		public static Resource DetailText;
		public static Resource ErrorText;
		public static Resource FooterText;
		public static Resource HeaderText;
		public static Resource HintText;
		public static Resource InfoText;
		public static Resource LabelText;
		public static Resource NoticeText;
		public static Resource PlaceholderText;
		public static Resource ReasonText;
		public static Resource RemarkText;
		public static Resource SuccessText;
		public static Resource SummaryText;
		public static Resource TooltipText;
		public static Resource WarningText;
		public static string LockedMessage;

		/// <summary>Default download folder; InitializeSettings builds it from the storage root.</summary>
		public static Resource FallbackText;

		/// <summary>
		/// Action of the "start" broadcast of the download service (LedgerWriter.NotifyStart),
		/// which ClientRouter registers a receiver for. Nothing assigns it, so it is an action name
		/// of its own, distinct from SummaryText (reset) and DetailText (stop).
		/// </summary>
		public static Resource NoteText = (Resource)"StringTable2.NoteText";

		/// <summary>
		/// Key of the verbose preference (Latches.IsVerboseEnabled). Nothing assigns it, so it is a
		/// key name of its own.
		/// </summary>
		public static Resource MarkerText = (Resource)"StringTable2.MarkerText";

		// Defaults of numeric preferences that are stored as text and parsed on reading. Nothing
		// assigns them, so each is the first choice of its list: "1".

		/// <summary>Default of the name mode (Latches.GetNameMode; modes 2 and 3 ask first).</summary>
		public static Resource SubtitleLabel = (Resource)"1";

		/// <summary>Default of the service mode (Latches.GetServiceMode).</summary>
		public static Resource TitleLabel = (Resource)"1";

		/// <summary>Default of the socket mode (Latches.GetSocketMode).</summary>
		public static Resource BodyLabel = (Resource)"1";

		/// <summary>Default of the network mode (Latches.GetNetworkMode; 3 picks an adapter).</summary>
		public static Resource ClosingLabel = (Resource)"1";

		/// <summary>Default of Latches.GetNumber05.</summary>
		public static Resource TitleText = (Resource)"1";

		/// <summary>Default of Latches.GetNumber08.</summary>
		public static Resource EmptyText = (Resource)"1";

		/// <summary>Default of Latches.GetNumber19.</summary>
		public static Resource TertiaryHandle = (Resource)"1";

		/// <summary>Default of Latches.GetNumber20 (a long).</summary>
		public static Resource PrimaryHandle = (Resource)"1";

		/// <summary>Default of Latches.GetNumber21 (a long).</summary>
		public static Resource SecondaryHandle = (Resource)"1";

		/// <summary>Default of Latches.GetNumber22.</summary>
		public static Resource RouteText = (Resource)"1";

		/// <summary>Default of Latches.GetText04; no text until the user picks one.</summary>
		public static Resource DefaultLabel;

		// Drawable ids of the status icons (written by InitializeSettings).
		public static int InitialTotal;
		public static int InitialSize;
		public static int InitialIndex;
		public static int InitialDepth;
		public static int StartIndex;
		public static int StartCount;

		/// <summary>Number shown on the foreground notice (copied from StringHelper.StateHolder).</summary>
		public static int InitialCount;

		/// <summary>
		/// Value the settings window gets as its one start parameter (ClientRouter.CreateContentPanel).
		/// Nothing assigns it; 0 opens the window at its first page.
		/// </summary>
		public static int ColumnWidth;

		// Limits.

		/// <summary>Most segments (threads) of one download; InitializeSettings writes 5.</summary>
		public static int MaxDepth;

		public static long MaxWaitMs;
		public static long TimeoutMs;

		/// <summary>
		/// Highest retry limit a user may store (Latches clamps the preference to it); the comment
		/// at that site gives the value: 5.
		/// </summary>
		public static int MaxRetryCount = 5;

		/// <summary>Attempts of the bounded retry loop in CodeEmitter (nothing assigns it): 3.</summary>
		public static int Mode = 3;

		/// <summary>
		/// Id of the foreground notice of the download service (LedgerWriter.Register). Nothing
		/// assigns it; any id other than 0 works, Android refuses 0: 1.
		/// </summary>
		public static int RetryDelay = 1;

		/// <summary>
		/// A segment that still has more than this many bytes may be split while others run
		/// (ArchiveReader). Nothing assigns it: 1 MiB.
		/// </summary>
		public static long LargeBlockBytes = 1048576L;

		/// <summary>Block size of the pre-allocation of a new file (ArchiveReader): 64 KiB.</summary>
		public static long MediumBlockBytes = 65536L;

		/// <summary>
		/// A first segment with fewer bytes left than this ends the download instead of starting
		/// more segments (ArchiveReader): 64 KiB.
		/// </summary>
		public static long TinyBlockBytes = 65536L;

		/// <summary>
		/// Size at or above which space is not reserved for a file (ArchiveReader.Guard): the
		/// 4 GiB that a FAT32 volume cannot hold.
		/// </summary>
		public static long MaxFileBytes = 4294967296L;

		// Switches written by InitializeSettings.
		public static Flag EnableAudit;
		public static Flag EnableBackup;
		public static Flag EnableBorder;
		public static Flag EnableChecksum;
		public static Flag EnableCleanup;
		public static Flag EnableEncryption;
		public static Flag EnableEscape;
		public static Flag EnableFallbackLookup;
		public static Flag EnableFooter;
		public static Flag EnableFooterRow;
		public static Flag EnableIndent;
		public static Flag EnableLigature;
		public static Flag EnableLogging;
		public static Flag EnableLookup;
		public static Flag EnableMasking;
		public static Flag EnableMetrics;
		public static Flag EnableMirror;
		public static Flag EnableNumbering;
		public static Flag EnablePrefetch;
		public static Flag EnableProfiling;
		public static Flag EnableRefresh;
		public static Flag EnableReload;
		public static Flag EnableRetry;
		public static Flag EnableRotation;
		public static Flag EnableRounding;
		public static Flag EnableRouting;
		public static Flag EnableSearch;
		public static Flag EnableShadow;
		public static Flag EnableSpacing;
		public static Flag EnableStriping;
		public static Flag EnableTitle;
		public static Flag EnableTracing;
		public static Flag EnableTrim;
		public static Flag EnableValidation;
		public static Flag EnableVerbose;
		public static Flag age;
		public static Flag ahw;
		public static Flag ls;
		public static Flag lw;
		public static bool IsBlocked;
		public static bool IsCollapsed;
		public static bool IsCompressed;
		public static bool IsEnabled;
		public static bool IsExecutable;
		public static bool IsExpanded;
		public static bool IsFocused;
		public static bool IsHidden;
		public static bool IsHovered;
		public static bool IsPaused;
		public static bool IsRemote;
		public static bool IsSelected;
		public static bool IsStopped;
		public static bool IsSunken;

		// Scheme gates of CodeEmitter.EvaluateState: "allowed schemes are checked first, each
		// guarded by its own enable flag". Nothing assigns these three; like their sibling
		// EnableRetry (set by InitializeSettings) they allow their scheme.
		public static Flag EnableStrict = (Flag)true;
		public static Flag EnableLenient = (Flag)true;
		public static Flag EnableHashing = (Flag)true;

		// Defaults of boolean preferences (the third argument of a preference read). Nothing
		// assigns them; an option the user has not turned on reads as off.
		public static Flag EnableAnimation;
		public static Flag EnableBanding;
		public static Flag EnableCaptionRow;
		public static Flag EnableDedup;
		public static Flag EnableFallbackMode;
		public static Flag EnableFilter;
		public static Flag EnableFrame;
		public static Flag EnableGutter;
		public static Flag EnableHalo;
		public static Flag EnableHeaderRow;
		public static Flag EnableHeaders;
		public static Flag EnableHyphen;
		public static Flag EnableJustify;
		public static Flag EnableNormalize;
		public static Flag EnableRuling;
		public static Flag EnableSmoothing;
		public static Flag IsRetryable;
		public static Flag le;
		public static Flag lk;
		public static Flag lr;

		// Feature switches that nothing assigns: off, which leaves every guarded branch to its
		// plain path.
		public static Flag ConfirmCancel;
		public static Flag EnableAsync;
		public static Flag EnableColor;
		public static Flag EnableCompact;
		public static Flag EnableLinks;
		public static Flag EnableNesting;
		public static Flag EnableRagged;
		public static Flag EnableSync;
		public static Flag ll;
		public static Flag lx;
		public static bool EnableTrace;
		public static bool EnableWrapAll;
		public static bool IsCached;
		public static bool IsDeferred;
		public static bool IsGlossy;
		public static bool IsLocal;
		public static bool IsPressed;
		public static bool IsRaised;
		public static bool IsWritable;
	}

	/// <summary>
	/// Switches, links and texts of the main window, the menus and the update check.
	/// </summary>
	public static partial class ResourceTable
	{
		// Texts written by InitializeSettings and the update check.
		public static Resource AlternateLabel;
		public static Resource CaptionText;
		public static Resource ExtraText;
		public static Resource HelpText;
		public static Resource JoinText;
		public static Resource QuestionText;
		public static Resource RegionText;
		public static Resource ValueLabel;
		public static Resource PoolEleven;
		public static Resource PoolFifteen;
		public static Resource PoolTwelve;
		public static string TextTwo;
		public static string TextThree;
		public static string TextFour;
		public static string TextFive;
		public static string TextSix;

		/// <summary>
		/// Address of the program's web site, the prefix of JoinText, HelpText, ExtraText,
		/// RegionText and QuestionText. The address is not in the source, so the prefix is empty
		/// and those texts hold their own part only.
		/// </summary>
		public static Resource FooterText = (Resource)string.Empty;

		// Optional texts that nothing assigns: each site tests them for null first, or shows
		// nothing when they are null.
		public static Resource AttributeText;
		public static Resource AttributeUnit;
		public static Resource DescriptionText;
		public static Resource GreetingText;
		public static Resource NoteText;
		public static Resource InfoText;
		public static Resource LoadingText;

		/// <summary>Raw resource id of the licence text (InitializeSettings copies StringTable.raw.eula).</summary>
		public static int RetryCount;

		public static CodeConstants.Category PrimaryCategory;

		/// <summary>
		/// The program-wide cookie store (the role of Android's CookieHandler.setDefault), made by
		/// IoHelpers.CreateDefault when the settings are first written.
		/// </summary>
		public static System.Net.CookieContainer PoolFourteen;

		/// <summary>
		/// The value of the header line the thumbnail requests send (ResourceLoader): the
		/// program's name and version, set by LoadValue.
		/// </summary>
		public static Resource PoolThirteen;

		// Switches written by InitializeSettings.
		public static Flag ButtonLabels;
		public static Flag FlagOne;
		public static Flag ToggleEleven;
		public static Flag ToggleFour;
		public static bool FlagFive;
		public static bool FlagFour;
		public static bool FlagFourteen;
		public static bool FlagSeven;

		// Switches that nothing assigns: off.
		public static bool FlagEight;
		public static bool FlagThirteen;
		public static bool FlagThree;
		public static Flag ToggleEight;
		public static Flag ToggleEighteen;
		public static Flag ToggleFive;
		public static Flag ToggleNine;
		public static Flag ToggleSeven;
		public static Flag ToggleSix;
		public static Flag ToggleSixteen;
		public static Flag ToggleTwo;
	}

	/// <summary>Window types and switches that InitializeSettings writes and nothing reads yet.</summary>
	public static partial class CacheDefaults
	{
		public static IValueSource2 CallbackSlot;
		public static IValueSource2 FilterSlot;
		public static IValueSource2 ListenerSlot;
		public static Resource ContextHandle;
		public static bool IsClosed;
		public static bool IsReady;
	}

	/// <summary>
	/// Command codes, message codes, masks and view ids. The message and view codes are not
	/// written anywhere, so each gets a distinct value of its own.
	/// </summary>
	public static partial class CodeConstants
	{
		/// <summary>Kinds of pages (only Default is used).</summary>
		public enum Category
		{
			Default
		}

		/// <summary>
		/// Menu and row commands. The menus use the number of a command as its item id, and
		/// ClientRouter turns an item id back into the command by indexing all values (Java's
		/// values()[ordinal]), so the numbers run from 0 in the order of declaration (number ==
		/// ordinal); the switch in ClientRouter uses them as case labels.
		/// </summary>
		public enum ErrorCode
		{
			Code3,
			Code4,
			Code5,
			Code8,
			Code9,
			Code11,
			Code12,
			Code13,
			Code14,
			Code15,
			Code16,
			Code18,
			Code20,
			Code21,
			Code22,
			Code25,
			Code26,
			Code36,
			Code39,
			Code40,
			Code41,
			Code42,
			Code43,
			Code44,
			Code45,
			Code46,
			Code47,
			Code54,
			Code55,
			Code58,
			Code59,
			Code61,
			Code64,
			Code65,
			Code66,
			Code67,
			Code70,
			Code71,
			Code100,
			Code105,
			Code109,
			Code117,
			Code119,
			Code125,
			Code126,
			Code127,
			Code137,
			Code138
		}

		/// <summary>Decoder tag only.</summary>
		public partial class Level
		{
		}

		/// <summary>Debug switch: report drawing errors that are otherwise swallowed. Off.</summary>
		public static Flag DefaultFlag;

		/// <summary>
		/// The name of the header row the file chooser puts above a folder's entries: the way up
		/// to the parent folder (".."). The lists compare entry names with it. Nothing assigns it.
		/// </summary>
		public static Resource DescriptorTwo = (Resource)"..";

		/// <summary>Byte mask.</summary>
		public static int ValueCa = 0xFF;

		/// <summary>One-bit mask.</summary>
		public static int ValueCi = 1;

		/// <summary>Result code of a window that finished with a result (Android RESULT_OK).</summary>
		public static int ValueCd = -1;

		// Codes of the messages posted to a page's handler (PageBuilder.Send*): one each.
		public static int ValueA = 1;
		public static int ValueB = 2;
		public static int ValueC = 3;
		public static int ValueF = 4;
		public static int ValueI = 5;
		public static int ValueJ = 6;
		public static int ValueO = 7;
		public static int ValueAwk = 8;
		public static int ValueAwm = 9;

		// Ids given to views of a dialog so that layout rules can refer to them.
		public static int ValueBr = 0x7F0B0001;
		public static int ValueSb = 0x7F0B0002;
		public static int ValueSd = 0x7F0B0003;

		/// <summary>How a dialog's box places its rows: centred across (Gravity.CENTER_HORIZONTAL).</summary>
		public static int ValueR = 1;

		/// <summary>Text size of a dialog's labels, in points.</summary>
		public static int ValueSf = 14;
	}

	/// <summary>Dimension resource ids (Android R.dimen).</summary>
	public static partial class Dimens
	{
		/// <summary>Id of the icon size of the folder list (a value the resources map to pixels).</summary>
		public static int IconSize = 0x7F060001;
	}
}

namespace App.Pages.u
{
	/// <summary>
	/// Download states and the request, result and message codes of the download pages. Every
	/// file names it as ErrorCodes (a global alias points the bare name here).
	/// </summary>
	public static partial class ErrorCodes
	{
		/// <summary>State of one download (ArchiveReader.Mode).</summary>
		public enum ItemState
		{
			Idle,
			Queued,
			Pending,
			Ready,
			Active,
			Opened,
			Resolved,
			Fading,
			Full,
			Empty,
			Nested,
			Timeout
		}

		/// <summary>Request code of the window opened for a result (ClientRouter).</summary>
		public static int AlphaCode = 1;

		/// <summary>Result code that the settings pages return to their caller.</summary>
		public static int BetaCode = -1;

		// Status codes posted to a page's handler (PageBuilder.SendStatus): one each, after the
		// message codes of CodeConstants.
		public static int ArchivedCode = 10;
		public static int ConflictCode = 11;
		public static int ExpiredCode = 12;
		public static int LockedCode = 13;

		/// <summary>Mode label given to a record when its download is restarted. Nothing assigns it.</summary>
		public static Resource DescriptionText;
	}
}
