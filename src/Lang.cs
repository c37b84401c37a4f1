/*
 * Abstract base for localized UI text: each language subclass supplies every string and string
 * array declared below. The static Get property picks one instance and caches it for the whole
 * process. A saved "lang" preference of "en" or "tr" wins. Otherwise the device's system language
 * chooses Turkish, or falls back to English.
 */
using System;
using UnityEngine;

public abstract class Lang : MonoBehaviour{

	/// <summary>
	/// Shared by all callers. Once set, Get returns it without reading preferences again, so a
	/// changed "lang" value takes effect only after the setter assigns a new instance or clears
	/// this one.
	/// </summary>
	private static Lang currentLang;
	
	public static Lang Get { 
		get { 
			if (currentLang == null){ 
				// "NoData" is only a default that matches neither code, so a missing preference
				// goes on to the system-language check.
				string lang = PlayerPrefs.GetString("lang","NoData");
				if (lang.Equals("en")){
					currentLang = new LangEN(); 
				}else if (lang.Equals("tr")){
					currentLang = new LangTR(); 
				}else{
					// Only Turkish maps to LangTR; every other system language, including unknown
					// ones, gets English.
					switch (Application.systemLanguage){
						case SystemLanguage.Turkish:
							currentLang = new LangTR(); 
							break;
						default:
							currentLang = new LangEN(); 
							break;
					}
				}		
			}
			
			return currentLang;
		}
		// Replaces the cached language directly and writes no preference. Assigning null makes the
		// next Get choose again.
		set{
			currentLang = value;
		}
	}
	//Login
	public abstract string PreSignInWith { get; }
	public abstract string PreEmail { get; }
	public abstract string PreThisDevice { get; }
	public abstract string PreGuest { get; }
	public abstract string PreUsername { get; }
	public abstract string PrePassword { get; }
	public abstract string PreForgot { get; }
	public abstract string PreSignIn { get; }
	public abstract string PreBefore { get; }
	/// <summary>
	/// Array-valued entries hold several popup strings. In LangEN these run title, message, then
	/// button labels, and other subclasses should keep the same order and count.
	/// </summary>
	public abstract string[] PreGuestPopUp { get; }
	public abstract string PreFacebookError { get; }
	public abstract string PreUserLengthError { get; }
	public abstract string PrePassLengthError { get; }
	public abstract string PreInvalidUserPass { get; }
	public abstract string PreEmailLengthError { get; }
	public abstract string PreInvalidParameters { get; }
	public abstract string PreAccNotFound { get; }
	public abstract string PreRecoverySent { get; }
	public abstract string PreContinue { get; }
	
	
	//Menu
	public abstract string MenuCoin { get; }
	public abstract string MenuHighScore { get; }
	public abstract string MenuPlay { get; }
	public abstract string MenuStore { get; }
	public abstract string Menu50Coin { get; }
	public abstract string Menu100Coin { get; }
	public abstract string MenuRemoveAds { get; }
	public abstract string MenuReward { get; }
	public abstract string MenuLeaderboard { get; }
	public abstract string MenuLeaderScore { get; }
	public abstract string[] MenuRatePopUp { get; }
	public abstract string MenuLanguage { get; }
	public abstract string MenuSettings { get; }
	public abstract string MenuLoggedIn { get; }
	public abstract string MenuLogOut { get; }
	public abstract string[] MenuLeadGuestPopUp { get; }
	public abstract string[] MenuLeadSignInPopUp { get; }
	public abstract string[] MenuNetworkPopUp { get; }
	public abstract string[] MenuStoreGuestPopUp { get; }
	public abstract string[] MenuStoreSignInPopUp { get; }
	public abstract string MenuCannotLogOut { get; }
	public abstract string MenuNotLoggedIn { get; }
	public abstract string MenuLogIn { get; }
	public abstract string[] MenuNeedNamePopUp { get; }
	public abstract string MenuProvideName { get; }
	public abstract string MenuNameChar { get; }
	public abstract string MenuName { get; }
	public abstract string MenuSubmit { get; }
	public abstract string MenuOr { get; }
	public abstract string MenuNameLengthError { get; }
	public abstract string MenuScoreYou { get; }
	public abstract string MenuLeaderAll { get; }
	public abstract string MenuLink { get; }
	public abstract string MenuUnlink { get; }
	
	//Game
	public abstract string GameGreen { get; }
	public abstract string GameRed { get; }
	public abstract string GameBlue { get; }
	public abstract string GameYelBla { get; }
	public abstract string GamePurple { get; }
	public abstract string GameRedHeart { get; }
	public abstract string GameRetry { get; }
	public abstract string GameContinue { get; }
	public abstract string GameCoinButton { get; }
	public abstract string GameFinalScore { get; }
	public abstract string GameExpertMode { get; }
}
