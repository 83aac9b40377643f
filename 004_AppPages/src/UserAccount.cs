/*
 * Holds one record's values as plain settable properties. Each public property reads and writes
 * one private field with no checks, conversion or side effects, so a value that is set comes back
 * unchanged. Property names do not match their backing field names, so follow the accessor to find
 * where a value is stored. Callers fill the object through the setters after constructing it. The
 * static byte array belongs to the type, not to any instance.
 */
namespace App.Pages
{
	internal sealed partial class UserAccount
	{
		/// <summary>
		/// Each field below is read and written only through the property whose accessors name it;
		/// the field name alone does not tell you which property that is.
		/// </summary>
		private int _reviewLogId;
		private string _videoFile;
		private string _gwaLocationId;
		private string _reviewFileName;
		private int _videoLocationType;
		private int _reviewLocationType;
		private long _sizeVideo;
		private string _fileNameA;
		private string _fileNameB;
		private long _sizeReview;
		private int _numLinkToLog;
		private string _testId;
		private string _subjectId;
		private string _testDate;
		private string _learningAreaCode;
		private string _reviewLogEncrypted;
		private int _version;
		private string _score;
		private int _VEADateOffset;
		private int _scoreCode;
		private int _toSync;
		private int _errorCode;
		private int _doSendLocation;
		private string _gwaFileName;
		private string _name;
		/// <summary>
		/// Static, so every instance and any code in the assembly share one array reference;
		/// assigning it from one place replaces it for all of them.
		/// </summary>
		internal static byte[] scratchBytes;
		public int ReviewLogId
		{
			get
			{
				return this._reviewLogId;
			}
			set
			{
				this._reviewLogId = value;
			}
		}
		public string HostName
		{
			get
			{
				return this._videoFile;
			}
			set
			{
				this._videoFile = value;
			}
		}
		public string UserName
		{
			get
			{
				return this._gwaLocationId;
			}
			set
			{
				this._gwaLocationId = value;
			}
		}
		public string ReviewFileName
		{
			get
			{
				return this._reviewFileName;
			}
			set
			{
				this._reviewFileName = value;
			}
		}
		public int Port
		{
			get
			{
				return this._videoLocationType;
			}
			set
			{
				this._videoLocationType = value;
			}
		}
		public int ReviewLocationType
		{
			get
			{
				return this._reviewLocationType;
			}
			set
			{
				this._reviewLocationType = value;
			}
		}
		/// <summary>
		/// LastModifiedTicks is kept as a raw long in _sizeVideo. Nothing here converts it to or
		/// from a date, so callers must agree on its unit.
		/// </summary>
		public long LastModifiedTicks
		{
			get
			{
				return this._sizeVideo;
			}
			set
			{
				this._sizeVideo = value;
			}
		}
		public string Domain
		{
			get
			{
				return this._fileNameA;
			}
			set
			{
				this._fileNameA = value;
			}
		}
		public string FileNameB
		{
			get
			{
				return this._fileNameB;
			}
			set
			{
				this._fileNameB = value;
			}
		}
		/// <summary>
		/// ContentLength is held in _sizeReview as a long, so sizes beyond int range fit without
		/// overflow.
		/// </summary>
		public long ContentLength
		{
			get
			{
				return this._sizeReview;
			}
			set
			{
				this._sizeReview = value;
			}
		}
		public int MaxAttempts
		{
			get
			{
				return this._numLinkToLog;
			}
			set
			{
				this._numLinkToLog = value;
			}
		}
		public string DisplayName
		{
			get
			{
				return this._testId;
			}
			set
			{
				this._testId = value;
			}
		}
		public string ContactEmail
		{
			get
			{
				return this._subjectId;
			}
			set
			{
				this._subjectId = value;
			}
		}
		public string AvatarUrl
		{
			get
			{
				return this._testDate;
			}
			set
			{
				this._testDate = value;
			}
		}
		public string Locale
		{
			get
			{
				return this._learningAreaCode;
			}
			set
			{
				this._learningAreaCode = value;
			}
		}
		public string Title
		{
			get
			{
				return this._reviewLogEncrypted;
			}
			set
			{
				this._reviewLogEncrypted = value;
			}
		}
		public int SortOrder
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}
		public string Nickname
		{
			get
			{
				return this._score;
			}
			set
			{
				this._score = value;
			}
		}
		/// <summary>
		/// Priority is backed by _VEADateOffset and accepts any int, including negative values.
		/// </summary>
		public int Priority
		{
			get
			{
				return this._VEADateOffset;
			}
			set
			{
				this._VEADateOffset = value;
			}
		}
		public int ScoreCode
		{
			get
			{
				return this._scoreCode;
			}
			set
			{
				this._scoreCode = value;
			}
		}
		public int Level
		{
			get
			{
				return this._toSync;
			}
			set
			{
				this._toSync = value;
			}
		}
		public int ItemCount
		{
			get
			{
				return this._errorCode;
			}
			set
			{
				this._errorCode = value;
			}
		}
		public int Revision
		{
			get
			{
				return this._doSendLocation;
			}
			set
			{
				this._doSendLocation = value;
			}
		}
		public string GwaFileName
		{
			get
			{
				return this._gwaFileName;
			}
			set
			{
				this._gwaFileName = value;
			}
		}
		public string Biography
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		/// <summary>
		/// Does no work: instance fields keep their defaults, so string properties return null and
		/// numeric ones return zero until they are set.
		/// </summary>
		public UserAccount()
		{
		}
	}
}
