using System;

// The string ids that the pages name by readable names, besides the letter-named ids of the
// first commit.
namespace App.Pages
{
	partial class StringTable
	{
		/// <summary>
		/// The first commit does not say which letter id each readable name stands for, so each
		/// has an id of its own: negative and counting down from -4001, beside the letter ids
		/// that count down from -3001, so none clashes with another id of any table.
		/// </summary>
		partial class Keys
		{
			public static int BlockedSchemeMessage = -4001;
			public static int Cancel = -4002;
			public static int CancelPrompt = -4003;
			public static int Confirm = -4004;
			public static int ContentTab = -4005;
			public static int DescriptionLabel = -4006;
			public static int DetailsTitle = -4007;
			public static int DialogTitle = -4008;
			public static int FirstTitle = -4009;
			public static int Later = -4010;
			public static int LocalFileMessage = -4011;
			public static int MainTab = -4012;
			public static int Message = -4013;
			public static int OpenHere = -4014;
			public static int OpenInBackground = -4015;
			public static int Overwrite = -4016;
			public static int PageTemplate = -4017;
			public static int Prompt = -4018;
			public static int Resume = -4019;
			public static int SecondTitle = -4020;
			public static int ShowHere = -4021;
			public static int Title = -4022;
			public static int ToolTab = -4023;
			public static int UnknownAddressMessage = -4024;
			public static int UnsupportedSchemeMessage = -4025;

			// Texts that StringTable2 builds its notices from.
			public static int NameModeNotice = -4026;
			public static int ServiceModeNotice = -4027;
			public static int ServiceModeFullNotice = -4028;
			public static int SocketModeNotice = -4029;
			public static int SocketModeFullNotice = -4030;
			public static int ConnectNotice = -4031;
			public static int RetryNotice = -4032;
			public static int LabelPrefix = -4033;
		}
	}
}
