/// <summary>
/// Supplies the English text for every member Lang declares. Each value sits in a private field set
/// inline, and the matching override returns it unchanged, so rewording English text means editing
/// only the field. Fields and properties follow the same Login, Menu and Game grouping as the base
/// class.
/// </summary>
public class LangEN : Lang {
	private string preSignInWith = "Sign In\nWith";
	private string preEmail = "E-Mail";
	private string preThisDevice = "This Device";
	private string preGuest = "Guest";
	/// <summary>
	/// The two leading spaces are part of the value. The 3-20 range here must stay in step with
	/// preUserLengthError, and the 6-100 range in the password hint below with prePassLengthError.
	/// </summary>
	private string preUsername = "  Username (3-20 char)";
	private string prePassword = "  Password (6-100 char)";
	private string preForgot = "Forgot Password?";
	private string preSignIn = "Sign In!";
	private string preBefore = 
				"*If you signed in before provide one of the username or e-mail.";
	/// <summary>
	/// Four entries: a title, the message, then the confirm and cancel labels. Other languages
	/// should keep the same positions.
	/// </summary>
	private string[] preGuestPopUp = 
				new string[] {
				"Continue?",
				"If you continue as guest you won't be able to access \"Store\" or \"Leaderboard\".",
				"OK",
				"Cancel"
	};
	private string preFacebookError =
				"Sorry! Cannot use Facebook at the moment.";

	private string preUserLengthError =
				"Username must be between 3 and 20 characters";

	private string prePassLengthError =
				"Password must be between 6 and 100 characters";

	private string preInvalidUserPass =
				"Invalid username or password.";

	/// <summary>
	/// Despite its name, this entry reports an empty e-mail rather than a length range.
	/// </summary>
	private string preEmailLengthError =
				"Email cannot be empty.";

	private string preInvalidParameters =
				"Invalid parameters.";

	private string preAccNotFound =
				"Account not found.";

	private string preRecoverySent =
				"Recovery mail sent.";

	/// <summary>
	/// Upper-case label, kept separate from gameContinue, which ends with a question mark instead.
	/// </summary>
	private string preContinue =
				"CONTINUE";

	///////////

	private string menuCoin = 
				"COIN : ";
	/// <summary>
	/// This value ends with a newline and menuCoin above ends with a colon and space. Text joined
	/// after them therefore starts on its own line or after the label.
	/// </summary>
	private string menuHighScore = 
				"HIGH SCORE\n";
	private string menuPlay = 
				"PLAY!";
	private string menuStore = 
				"STORE";
	private string menu50Coin = 
				"BUY 50 COIN";
	private string menu100Coin = 
				"BUY 100 COIN";
	private string menuRemoveAds = 
				"REMOVE ADS";
	private string menuReward = 
				"DAILY COIN";
	private string menuLeaderboard = 
				"LEADERBOARD";
	/// <summary>
	/// The leading ") " and the trailing ": " are both part of the value.
	/// </summary>
	private string menuLeaderScore = 
				" ) Score : ";
	/// <summary>
	/// Five entries, unlike the other popups: a title, the message, then three choices (rate,
	/// decline and later).
	/// </summary>
	private string[] menuRatePopUp = 
				new string[] {
					"Rate Us",
					"If you like our game please rate us :)",
					"Rate Us",
					"No, Thanks",
					"Later"
				};
	private string menuLanguage = 
				"LANGUAGE";
	private string menuSettings = 
				"SETTINGS";
	private string menuLoggedIn = 
				"LOGGED IN";
	private string menuLogOut = 
				"LOG OUT";

	private string[] menuLeadGuestPopUp =
				new string[]{
					"You're In Guest Mode",
					"You need to sign-in for see leaderboard. Continue to sign-in screen?",
					"OK",
					"Cancel"
				};
	/// <summary>
	/// Differs from menuLeadGuestPopUp only in its title; the message and both labels are the same
	/// text.
	/// </summary>
	private string[] menuLeadSignInPopUp =
				new string[]{
					"Sign-In Required",
					"You need to sign-in for see leaderboard. Continue to sign-in screen?",
					"OK",
					"Cancel"
				};
	/// <summary>
	/// Only three entries: title, message and a single OK label, with no cancel option.
	/// </summary>
	private string[] menuNetworkPopUp =
				new string[]{
					"Check Network Connection",
					"Network not avaible for this device. Please check your connection and try again.",
					"OK"
				};
	private string[] menuStoreGuestPopUp =
				new string[]{
					"You're In Guest Mode",
					"You need to sign-in for see coin purchasing. Continue to sign-in screen?",
					"OK",
					"Cancel"
				};
	/// <summary>
	/// Differs from menuStoreGuestPopUp only in its title, following the same four-entry layout.
	/// </summary>
	private string[] menuStoreSignInPopUp =
				new string[]{
					"Sign-In Required",
					"You need to sign-in for see coin purchasing. Continue to sign-in screen?",
					"OK",
					"Cancel"
				};

	private string menuCannotLogOut =
				"Sorry!Cannot Log Out.";

	private string menuNotLoggedIn =
				"NOT LOGGED IN";

	private string menuLogIn =
				"LOG IN";
	/// <summary>
	/// Four entries, laid out like the other confirm popups.
	/// </summary>
	private string[] menuNeedNamePopUp =
				new string[]{
					"Need Name",
					"Need name to see leaderboard.",
					"OK",
					"Cancel"
				};

	private string menuProvideName =
				"PROVIDE A NAME";
	
	/// <summary>
	/// The leading space and the 3-25 range belong to the value, and the range matches
	/// menuNameLengthError below.
	/// </summary>
	private string menuNameChar =
				" NAME (3-25 CHAR)";
	
	private string menuName =
				"NAME";
	
	private string menuSubmit =
				"SUBMIT";
	
	private string menuOr =
				"OR";

	private string menuNameLengthError =
				"Name must be between 3 and 25 characters.";
				
	private string menuScoreYou =
				"YOU";

	private string menuLeaderAll =
				"All";

	private string menuLink =
				"LINK";

	private string menuUnlink =
				"UNLINK";

	////////

	private string gameGreen =
					"(1 POINT)\nSWIPE GREEN BOX\nTO RIGHT!";
	/// <summary>
	/// Game hints contain "\n" line breaks, and all but gameBlue open with the reward in
	/// parentheses.
	/// </summary>
	private string gameRed =
					"(1 POINT)\nSWIPE RED BOX\nTO LEFT!";
	private string gameBlue =
					"DON'T SWIPE BLUE BOX!";
	private string gameYelBla =
					"(2 POINTS)\nSWIPE ANY OF THEM\nTO THE OTHER!";
	private string gamePurple =
					"(X2 POINTS - 5 SEC)\nSWIPE BOX ANY SIDE!";
	private string gameRedHeart =
					"(1 HEART)\nSWIPE BOX\nTO HEART!";
	private string gameRetry =
					"RETRY";
	private string gameContinue =
					"CONTINUE?";
	private string gameCoinButton =
					"COIN";
	/// <summary>
	/// Ends with a newline, like menuHighScore, so a value joined after it starts on a new line.
	/// </summary>
	private string gameFinalScore =
					"SCORE :\n";
	private string gameExpertMode =
					"EXPERT MODE";

	//Login
	
	public override string PreSignInWith {
		get{
			return preSignInWith;
		}
	}
	public override string PreEmail {
		get{
			return preEmail;
		}
	}
	public override string PreThisDevice {
		get{
			return preThisDevice;
		}
	}
	public override string PreGuest {
		get{
			return preGuest;
		}
	}
	public override string PreUsername {
		get{
			return preUsername;
		}
	}
	public override string PrePassword {
		get{
			return prePassword;
		}
	}
	public override string PreForgot {
		get{
			return preForgot;
		}
	}
	public override string PreSignIn {
		get{
			return preSignIn;
		}
	}
	public override string PreBefore {
		get{
			return preBefore;
		}
	}
	/// <summary>
	/// Array properties return the field itself, not a copy. A caller that writes into an element
	/// changes the text every later reader sees.
	/// </summary>
	public override string[] PreGuestPopUp {
		get{
			return preGuestPopUp;
		}
	}
	public override string PreFacebookError {
		get{
			return preFacebookError;
		}
	}
	public override string PreUserLengthError {
		get{
			return preUserLengthError;
		}
	}
	public override string PrePassLengthError {
		get{
			return prePassLengthError;
		}
	}
	public override string PreInvalidUserPass {
		get{
			return preInvalidUserPass;
		}
	}
	public override string PreEmailLengthError {
		get{
			return preEmailLengthError;
		}
	}
	public override string PreInvalidParameters {
		get{
			return preInvalidParameters;
		}
	}
	public override string PreAccNotFound {
		get{
			return preAccNotFound;
		}
	}
	public override string PreRecoverySent {
		get{
			return preRecoverySent;
		}
	}
	public override string PreContinue {
		get{
			return preContinue;
		}
	}
	
	///////
	
	//Menu
	public override string MenuCoin { 
		get {
			return menuCoin;
		}
	}
	
	public override string MenuHighScore { 
		get {
			return menuHighScore;
		}
	}
	
	public override string MenuPlay { 
		get {
			return menuPlay;
		}
	}
	
	public override string MenuStore { 
		get {
			return menuStore;
		}
	}
	
	public override string Menu50Coin { 
		get {
			return menu50Coin;
		}
	}
	
	public override string Menu100Coin { 
		get {
			return menu100Coin;
		}
	}
	
	public override string MenuRemoveAds { 
		get {
			return menuRemoveAds;
		}
	}
	
	public override string MenuReward { 
		get {
			return menuReward;
		}
	}
	
	public override string MenuLeaderboard { 
		get {
			return menuLeaderboard;
		}
	}
	
	public override string MenuLeaderScore { 
		get {
			return menuLeaderScore;
		}
	}

	public override string[] MenuRatePopUp { 
		get {
			return menuRatePopUp;
		}
	}
	public override string MenuLanguage { 
		get {
			return menuLanguage;
		}
	}
	public override string MenuSettings { 
		get {
			return menuSettings;
		}
	}
	public override string MenuLoggedIn { 
		get {
			return menuLoggedIn;
		}
	}
	public override string MenuLogOut { 
		get {
			return menuLogOut;
		}
	}
	public override string[] MenuLeadGuestPopUp { 
		get {
			return menuLeadGuestPopUp;
		}
	}
	public override string[] MenuLeadSignInPopUp { 
		get {
			return menuLeadSignInPopUp;
		}
	}
	public override string[] MenuNetworkPopUp { 
		get {
			return menuNetworkPopUp;
		}
	}
	public override string[] MenuStoreGuestPopUp { 
		get {
			return menuStoreGuestPopUp;
		}
	}
	public override string[] MenuStoreSignInPopUp { 
		get {
			return menuStoreSignInPopUp;
		}
	}

	public override string MenuCannotLogOut { 
		get {
			return menuCannotLogOut;
		}
	}
	public override string MenuNotLoggedIn { 
		get {
			return menuNotLoggedIn;
		}
	}
	
	public override string MenuLogIn { 
		get {
			return menuLogIn;
		}
	}
	
	public override string[] MenuNeedNamePopUp { 
		get {
			return menuNeedNamePopUp;
		}
	}
	
	public override string MenuProvideName { 
		get {
			return menuProvideName;
		}
	}
	
	public override string MenuNameChar { 
		get {
			return menuNameChar;
		}
	}
	
	public override string MenuName { 
		get {
			return menuName;
		}
	}
	
	public override string MenuSubmit { 
		get {
			return menuSubmit;
		}
	}
	
	public override string MenuOr { 
		get {
			return menuOr;
		}
	}
	
	public override string MenuNameLengthError { 
		get {
			return menuNameLengthError;
		}
	}
	
	public override string MenuScoreYou { 
		get {
			return menuScoreYou;
		}
	}

	public override string MenuLeaderAll { 
		get {
			return menuLeaderAll;
		}
	}
	public override string MenuLink { 
		get {
			return menuLink;
		}
	}
	public override string MenuUnlink { 
		get {
			return menuUnlink;
		}
	}

	
	
	//Game
	public override string GameGreen { 
		get {
			return gameGreen;
		}
	}
	public override string GameRed { 
		get {
			return gameRed;
		}
	}
	public override string GameBlue { 
		get {
			return gameBlue;
		}
	}
	public override string GameYelBla { 
		get {
			return gameYelBla;
		}
	}
	public override string GamePurple { 
		get {
			return gamePurple;
		}
	}
	public override string GameRedHeart { 
		get {
			return gameRedHeart;
		}
	}
	public override string GameRetry { 
		get {
			return gameRetry;
		}
	}
	public override string GameContinue { 
		get {
			return gameContinue;
		}
	}
	public override string GameCoinButton { 
		get {
			return gameCoinButton;
		}
	}
	public override string GameFinalScore { 
		get {
			return gameFinalScore;
		}
	}

	/// <summary>
	/// Like every override here, this is a plain getter. Any new abstract entry added to Lang needs
	/// a field and an override in this class too, or LangEN no longer compiles as a concrete type.
	/// </summary>
	public override string GameExpertMode { 
		get {
			return gameExpertMode;
		}
	}
}
