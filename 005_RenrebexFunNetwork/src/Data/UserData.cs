using System.ComponentModel; // INotifyPropertyChanged
using System.Collections.Generic; // List
using Newtonsoft.Json;

namespace Renrebex.FunNetwork.Data
{
    public enum ELoginType
    {
        Classic,
        Parent
    }

    [JsonObject]
    public class UserData : BaseData, IUserData
    {
        public UserData() 
        {
        }

        private static UserData instance;

        public static UserData Instance
        {
            get { return instance ?? (instance = new UserData()); }
        }

        #region JsonProperties
        bool? haveAvatar = null;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool? HaveAvatar
        {
            get { return haveAvatar; }
            set { haveAvatar = value; OnPropertyChanged("HaveAvatar"); }
        }

        bool? haveKids = null;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool? HaveKids
        {
            get { return haveKids; }
            set { haveKids = value; OnPropertyChanged("HaveKids"); }
        }

        string userID;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
		[AccountConnect(property: "userId", userLevel: "Minor")]
		[AccountConnect(property: "parentUserId", userLevel: "Major")]
        public string UserID
        {
            get { return userID; }
            set { userID = value; OnPropertyChanged("UserID"); }
        }

        string nickname;
        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
		[AccountConnect(property: "nickname", userLevel: "Minor")]
		[AccountConnect(property: "nickname", userLevel: "Major")]
        public string Nickname
        {
            get { return nickname; }
            set { nickname = value; OnPropertyChanged("Nickname"); }
        }

        bool isGoogleGamesUser = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool IsGoogleGamesUser
        {
            get { return isGoogleGamesUser; }
            set { isGoogleGamesUser = value; OnPropertyChanged("IsGoogleGamesUser"); }
        }

        long? birthday = null;
        #if WINDOWS_PHONE
        [JsonProperty]
        #endif
        [AccountConnect(property: "birthday", userLevel: "Minor")]
        [AccountConnect(property: "birthday", userLevel: "Major")]
        public long? Birthday
        {
            get { return birthday; }
            set { birthday = value; OnPropertyChanged("Birthday"); }
        }

		string firstName;
		#if WINDOWS_PHONE
		[JsonProperty]
		#endif
		[AccountConnect(property: "firstName", userLevel: "Minor")]
		[AccountConnect(property: "firstName", userLevel: "Major")]
		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; OnPropertyChanged("FirstName"); }
		}

		string lastName;
		#if WINDOWS_PHONE
		[JsonProperty]
		#endif
		[AccountConnect(property: "lastName", userLevel: "Minor")]
		[AccountConnect(property: "lastName", userLevel: "Major")]
		public string LastName
		{
			get { return lastName; }
			set { lastName = value; OnPropertyChanged("LastName"); }
		}

		string email;
		#if WINDOWS_PHONE
		[JsonProperty]
		#endif
		[AccountConnect(property: "email", userLevel: "Minor")]
		[AccountConnect(property: "email", userLevel: "Major")]
		public string Email
		{
			get { return email; }
			set { email = value; OnPropertyChanged("Email"); }
		}

		string twitter;
		#if WINDOWS_PHONE
		[JsonProperty]
		#endif
		[AccountConnect(property: "twitter", userLevel: "Minor")]
		[AccountConnect(property: "twitter", userLevel: "Major")]
		public string Twitter
		{
			get { return twitter; }
			set { twitter = value; OnPropertyChanged("Twitter"); }
		}

		bool? terms;
		#if WINDOWS_PHONE
		[JsonProperty]
		#endif
		[AccountConnect(property: "terms", userLevel: "Minor")]
		[AccountConnect(property: "terms", userLevel: "Major")]
		public bool? Terms
		{
			get { return terms; }
			set { terms = value; OnPropertyChanged("Terms"); }
		}

        bool? userLoggedIn = null;
        #if WINDOWS_PHONE
        [JsonProperty]
        #endif
        public bool? UserLoggedIn
        {
            get { return userLoggedIn; }
            set { userLoggedIn = value; OnPropertyChanged("UserLoggedIn"); }
        }

        #endregion

        #region DataModeUserOnly
        bool isIAPUser = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool IsIAPUser
        {
            get { return isIAPUser; }
            set { isIAPUser = value; OnPropertyChanged("IsIAPUser"); }
        }

        bool isPassedAgeGate = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool IsPassedAgeGate
        {
            get { return isPassedAgeGate; }
            set { isPassedAgeGate = value; OnPropertyChanged("IsPassedAgeGate"); }
        }

        bool exists = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool Exists
        {
            get { return exists; }
            set { exists = value; OnPropertyChanged("Exists"); }
        }

        bool hasAvatar = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool HasAvatar
        {
            get { return hasAvatar; }
            set { hasAvatar = value; OnPropertyChanged("HasAvatar"); }
        }

        bool hasBirthdayBonus = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool HasBirthdayBonus
        {
            get { return hasBirthdayBonus; }
            set { hasBirthdayBonus = value; OnPropertyChanged("HasBirthdayBonus"); }
        }

        bool hasRegIncentive = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool HasRegIncentive
        {
            get { return hasRegIncentive; }
            set { hasRegIncentive = value; OnPropertyChanged("HasRegIncentive"); }
        }

        bool hasStarBonus = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool HasStarBonus
        {
            get { return hasStarBonus; }
            set { hasStarBonus = value; OnPropertyChanged("HasStarBonus"); }
        }


        bool hasPasswordResetBonus = false;

        #if WINDOWS_PHONE
		[JsonProperty]
		#endif
		public bool HasPasswordResetBonus
        {
            get { return hasPasswordResetBonus; }
            set { hasPasswordResetBonus = value; OnPropertyChanged("HasPasswordResetBonus"); }
        }

        string email_hash;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public string EmailHash
        {
            get { return email_hash; }
            set { email_hash = value; OnPropertyChanged("EmailHash"); }
        }

        string facebook_hash;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public string FacebookHash
        {
            get { return facebook_hash; }
            set { facebook_hash = value; OnPropertyChanged("FacebookHash"); }
        }

        string parent_hash;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public string ParentHash
        {
            get { return parent_hash; }
            set { parent_hash = value; OnPropertyChanged("ParentHash"); }
        }

        bool optIn = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool OptIn
        {
            get { return optIn; }
            set { optIn = value; OnPropertyChanged("OptIn"); }
        }

        ELoginType? loginType = ELoginType.Classic;
        #if WINDOWS_PHONE
        [JsonProperty]
        #endif
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ELoginType? LoginType
        {
            get { return loginType; }
            set { loginType = value; OnPropertyChanged("LoginType"); }
        }

        bool? isMinor = null;
        #if WINDOWS_PHONE
        [JsonProperty]
        #endif
        [AccountConnect(property: "isMinor")]
        public bool? IsMinor
        {
            get { return isMinor; }
            set { isMinor = value; OnPropertyChanged("IsMinor"); }
        }

        bool? emailVerified = false;

        #if WINDOWS_PHONE
		[JsonProperty]
        #endif
        public bool? EmailVerified
        {
            get { return emailVerified; }
            set { emailVerified = value; OnPropertyChanged("EmailVerified"); }
        }

        string appid = null;

        #if WINDOWS_PHONE
        [JsonProperty]
        #endif
        [AccountConnect(property: "appId", userLevel: "Minor")]
        [AccountConnect(property: "parentAppID")]
        public string AppID
        {
            get { return appid; }
            set { appid = value; OnPropertyChanged("AppID"); }
        }

        bool isValid = false;

        #if WINDOWS_PHONE
        [JsonProperty]
        #endif
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; OnPropertyChanged("IsValid"); }
        }
        #endregion

    }
}
