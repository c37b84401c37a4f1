/*
 * Checks start-up: stored preferences reach DataGetter, the Root scene's services stay single
 * across repeated scene loads, and the hint text follows the stored language ahead of the system
 * one.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void RootReadsStoredValuesAndKeepsOneInstanceOfEachServiceAcrossLoads()
    {
        // Stored coin and high-score values are expected back on DataGetter as the strings they
        // were written as.
        Run("pref coin 7", "pref no_ads ", "pref rgbHighScore 42", "load Root", "frames 1");

        Assert.Equal("7", DataGetter.Instance.coin);
        Assert.Equal("42", DataGetter.Instance.score);
        Assert.Equal("no", DataGetter.Instance.noAds);
        Assert.Null(Find("SceneRooter"));

        // Loading Root a second time and then Menu must not leave duplicate DataGetter, IAPManager
        // or PlayFabManager objects.
        Run("load Root", "frames 2", "load Menu", "frames 1");
        Assert.Single(Object.FindObjectsOfType<DataGetter>());
        Assert.Single(Object.FindObjectsOfType<IAPManager>());
        Assert.Single(Object.FindObjectsOfType<PlayFabManager>());
    }

    [Theory]
    [InlineData("tr", SystemLanguage.English, "(1 PUAN)\nYESIL KUTUYU\nSAGA KAYDIR!")]
    [InlineData("en", SystemLanguage.Turkish, "(1 POINT)\nSWIPE GREEN BOX\nTO RIGHT!")]
    [InlineData(null, SystemLanguage.Turkish, "(1 PUAN)\nYESIL KUTUYU\nSAGA KAYDIR!")]
    [InlineData(null, SystemLanguage.English, "(1 POINT)\nSWIPE GREEN BOX\nTO RIGHT!")]
    public void HintsAreInThePrefLanguageElseTheSystemOne(string lang, SystemLanguage system, string greenHint)
    {
        Application.systemLanguage = system;
        // A null language means no lang preference is passed, so the system language alone picks
        // the hint.
        StartGame(lang == null ? new string[0] : new[] { "lang " + lang });

        Assert.Equal(greenHint, Find("GameControlObject").GetComponent<GameManagerScript>().greenLang.text);
    }
}
