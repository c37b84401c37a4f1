/*
 * Checks how the game keeps its high score, coins and no-ads choice in step between PlayerPrefs
 * and the PlayFab cloud, and how the in-app store and platform-specific messages behave. Each test
 * starts from the fresh, signed-out state of the Play base class. Cloud data is seeded through
 * CloudHolds and read back through Cloud, both calling the PlayFab client API directly. Sign-in
 * goes through the host's login command, after which the tests step frames and compare DataGetter,
 * PlayFabManager and the prefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : Play
{
    /// <summary>
    /// A new Guid per test instance gives each test a player name no other test uses.
    /// </summary>
    readonly string player = "player-" + Guid.NewGuid();

    /// <summary>
    /// The result is whatever the success callback has set by the time GetUserData returns; it
    /// stays null if the key is missing or no success callback has run, and errors are ignored.
    /// </summary>
    static string Cloud(string key)
    {
        string value = null;
        PlayFabClientAPI.GetUserData(new GetUserDataRequest { Keys = new List<string> { key } },
            result => value = result.Data.TryGetValue(key, out var record) ? record.Value : null, error => { });
        return value;
    }

    /// <summary>
    /// Signs in as this test's player, writes the pairs, then forgets the credentials so the game
    /// itself starts signed out. A key given twice makes ToDictionary throw.
    /// </summary>
    void CloudHolds(params (string key, string value)[] data)
    {
        Run("login " + player);
        PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest { Data = data.ToDictionary(d => d.key, d => d.value) }, result => { }, error => { });
        PlayFabClientAPI.ForgetAllCredentials();
    }

    [Fact]
    public void SignedInTheCloudReplacesLocalValuesAndALostGamesScoreGoesUp()
    {
        // The new player has no cloud data, so signing in replaces the local high score 42 and 5
        // coins with 0. Losing all hearts at score 3 then uploads 3 and marks scoreSavedToCloud; a
        // frame later DataGetter and rgbHighScore also show 3.
        var game = StartGameWithoutHints("rgbHighScore 42", "coin 5");
        Run("login " + player, "frames 5");
        Assert.Equal("0", DataGetter.Instance.score);
        Assert.Equal(0, PlayerPrefs.GetInt("rgbHighScore"));
        Assert.Equal("0", DataGetter.Instance.coin);
        Assert.Equal("0", PlayerPrefs.GetString("coin"));

        Find("ScoreText").GetComponent<Text>().text = "3";
        foreach (var y in new[] { -2f, 0f, 2f })
            UnityEngine.Object.Instantiate(game.green_square, new Vector3(-2.7f, y, 0), Quaternion.identity);
        Host.Frames(1);
        Assert.Equal("3", Cloud("score"));
        Assert.Equal("true", PlayerPrefs.GetString("scoreSavedToCloud"));

        Host.Frames(1);
        Assert.Equal("3", DataGetter.Instance.score);
        Assert.Equal(3, PlayerPrefs.GetInt("rgbHighScore"));
    }

    [Fact]
    public void SavedFlagsLoadEachValueFromTheCloud()
    {
        // From the fresh prefs, signing in after Root loads takes every cloud value into
        // DataGetter and the prefs, with the high score stored as the int 7.
        CloudHolds(("score", "7"), ("no_ads", "yes"), ("coin", "12"));
        Run("load Root", "frames 1", "login " + player, "frames 2");

        Assert.Equal(("7", "yes", "12"), (DataGetter.Instance.score, DataGetter.Instance.noAds, DataGetter.Instance.coin));
        Assert.Equal(7, PlayerPrefs.GetInt("rgbHighScore"));
        Assert.Equal("yes", PlayerPrefs.GetString("no_ads"));
        Assert.Equal("12", PlayerPrefs.GetString("coin"));
    }

    [Fact]
    public void UnsavedFlagsPushEachLocalValueUp()
    {
        // Flags set to "false" mark local values not yet uploaded: signing in pushes 9, no and 4
        // over the cloud's 7, yes and 12, keeps them locally and sets all three flags to "true".
        CloudHolds(("score", "7"), ("no_ads", "yes"), ("coin", "12"));
        Run("pref rgbHighScore 9", "pref no_ads no", "pref coin 4",
            "pref scoreSavedToCloud false", "pref adsSavedToCloud false", "pref coinSavedToCloud false",
            "load Root", "frames 1", "login " + player, "frames 1");

        Assert.Equal(("9", "no", "4"), (Cloud("score"), Cloud("no_ads"), Cloud("coin")));
        Assert.Equal(("9", "no", "4"), (DataGetter.Instance.score, DataGetter.Instance.noAds, DataGetter.Instance.coin));
        Assert.All(new[] { "scoreSavedToCloud", "adsSavedToCloud", "coinSavedToCloud" }, f => Assert.Equal("true", PlayerPrefs.GetString(f)));
    }

    [Fact]
    public void AnEmptySavedFlagLoadsAndNoCloudValueMeansNoAdsIsNo()
    {
        // An adsSavedToCloud pref with no value is set to "true" when Root loads and the local yes
        // is kept; after signing in with no cloud record, PlayFabManager reports NoData and no_ads
        // becomes no.
        Run("pref no_ads yes", "pref adsSavedToCloud ", "load Root", "frames 1");
        Assert.Equal("yes", DataGetter.Instance.noAds);
        Assert.Equal("true", PlayerPrefs.GetString("adsSavedToCloud"));

        Run("login " + player, "frames 2");
        Assert.Equal("NoData", PlayFabManager.Instance.no_ads);
        Assert.Equal("no", DataGetter.Instance.noAds);
        Assert.Equal("no", PlayerPrefs.GetString("no_ads"));
    }

    [Fact]
    public void TheStoreAnswersUnpaid()
    {
        // With paysForTests false the store declines the purchase, coins stay at 5 and
        // coinSavedToCloud is "true".
        Run("pref coin 5", "load Root", "frames 1", "call IAPManager Buy50Coin");

        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'coin_50', PurchaseFailureReason: PaymentDeclined", log);
        Assert.Equal("5", PlayerPrefs.GetString("coin"));
        Assert.Equal("true", PlayerPrefs.GetString("coinSavedToCloud"));
    }

    [Fact]
    public void PaidPurchasesGrantAndMarkForUploadAndAnUnknownProductFails()
    {
        Run("pref coin 5", "load Root", "frames 1");
        // Paid purchases add 50 and 100 coins to the 5 held (55, then 105) and set the matching
        // save flag to "false"; a product id the manager does not handle sets itemFailed.
        UnityPurchasing.paysForTests = true;

        Run("call IAPManager Buy50Coin");
        Assert.Equal(("55", "false"), (PlayerPrefs.GetString("coin"), PlayerPrefs.GetString("coinSavedToCloud")));
        Run("call IAPManager Buy100Coin");
        Assert.Equal("105", PlayerPrefs.GetString("coin"));
        Run("call IAPManager BuyNoAds");
        Assert.Equal(("yes", "false"), (PlayerPrefs.GetString("no_ads"), PlayerPrefs.GetString("adsSavedToCloud")));

        IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("gems", ProductType.Consumable))));
        Assert.True(IAPManager.Instance.itemFailed);
    }

    [Theory]
    [InlineData("Android", "RestorePurchases FAIL. Not supported on this platform. Current = Android")]
    [InlineData("IPhonePlayer", "RestorePurchases continuing: True. If no further messages, no purchases available to restore.")]
    public void RestoreRunsOnlyOnApplePlatforms(string platform, string logged)
    {
        // The platform is switched after Root loads; the logged text shows restore refused on
        // Android and attempted on iPhone.
        Run("load Root", "frames 1", "platform " + platform, "call IAPManager RestorePurchases");

        Assert.Contains(logged, log);
    }

    [Fact]
    public void TheConnectionToastShowsOnAndroidOnly()
    {
        // The toast is logged only once the platform is Android; saveCoin in this signed-out state
        // also logs it.
        Run("load Root", "frames 1", "call DataGetter MyShowToastMethod");
        Assert.DoesNotContain("Toast: Check your connection", log);

        Run("platform Android", "call DataGetter MyShowToastMethod");
        Assert.Contains("Toast: Check your connection", log);

        log.Clear();
        PlayFabManager.Instance.saveCoin("1");
        Assert.Contains("Toast: Check your connection", log);
    }
}
