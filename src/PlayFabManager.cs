/*
 * Keeps one manager alive across scene loads and wraps PlayFab user data. Each load method fetches
 * one key and stores the reply string in its field. Each save method writes one key and, on
 * success, sets a PlayerPrefs flag. Any failure calls DataGetter's toast method.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using System;
using System.Collections.Generic;

public class PlayFabManager : MonoBehaviour {
	public static PlayFabManager Instance { set; get; }
	// The latest cloud replies, empty until one arrives; "NoData" when the player has no value.
	public string score = string.Empty;
	public string no_ads = string.Empty;
	public string coin = string.Empty;
	public bool isGuest = false;
	void Awake()
	{
		// A later copy destroys itself at once, so Instance stays the first manager.
		if (Instance)
			DestroyImmediate(gameObject);
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}

	public void loadScore()
	{
		loadUserData("score", value => score = value);
	}

	public void loadNoAds()
	{
		loadUserData("no_ads", value => no_ads = value);
	}

	public void loadCoin()
	{
		loadUserData("coin", value => coin = value);
	}

	public void saveScore(string value)
	{
		saveUserData("score", value, "scoreSavedToCloud");
	}

	public void saveNoAds(string value)
	{
		saveUserData("no_ads", value, "adsSavedToCloud");
	}

	public void saveCoin(string value)
	{
		saveUserData("coin", value, "coinSavedToCloud");
	}

	/// <summary>
	/// Each call asks for a single key, so Data holds at most that key.
	/// </summary>
	private void loadUserData(string key, Action<string> reply)
	{
		PlayFabClientAPI.GetUserData(new GetUserDataRequest { Keys = new List<string> { key } },
			result => reply(result.Data.ContainsKey(key) ? result.Data[key].Value : "NoData"),
			error => DataGetter.Instance.MyShowToastMethod());
	}

	// Once the cloud holds the value, its "...SavedToCloud" flag stops DataGetter pushing it again.
	private void saveUserData(string key, string value, string savedFlag)
	{
		PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest { Data = new Dictionary<string, string> { { key, value } } },
			result => PlayerPrefs.SetString(savedFlag, "true"),
			error => DataGetter.Instance.MyShowToastMethod());
	}
}
