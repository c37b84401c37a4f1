/*
 * Runs the Game scene through host commands and frame steps and checks its rules from outside:
 * which wall each box colour must reach, how score, hearts and stages change, the first-time hints
 * kept in PlayerPrefs, pausing, continues bought with coins, interstitial ads, sounds, trails and
 * screen-size scaling. Each test begins from the fresh state the Play base class sets up and
 * starts the game with StartGame or StartGameWithoutHints. It then either waits for the spawner
 * with NextSpawn or puts prefab copies straight onto a wall with Place. Results are read back
 * through lookups by object name, label text, prefs and the captured log, so renaming a scene
 * object or rewording a label breaks these tests.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : Play
{
    /// <summary>
    /// Looks up the GameManagerScript field named by prefab through reflection, so the string must
    /// match a public field exactly; otherwise GetField gives null and the call throws. The copy
    /// starts at (x, y, 0) unrotated, which lets a test put a box on a wall without waiting for it
    /// to fall.
    /// </summary>
    static GameObject Place(GameManagerScript game, string prefab, float x, float y) =>
        Object.Instantiate((Transform)typeof(GameManagerScript).GetField(prefab).GetValue(game), new Vector3(x, y, 0), Quaternion.identity).gameObject;

    /// <summary>
    /// Overwrites the ScoreText label directly; the tests below expect stage changes and the saved
    /// high score to follow this text.
    /// </summary>
    static void SetScore(string score) => Find("ScoreText").GetComponent<Text>().text = score;

    /// <summary>
    /// Builds a host drag from the box's current world position to dx further along x at the same
    /// height; Invariant keeps the decimal point a dot in any culture, e.g. 2.5 rather than 2,5. A
    /// positive dx swipes right, a negative one left.
    /// </summary>
    static void Swipe(GameObject box, float dx) =>
        Run(FormattableString.Invariant($"drag {box.transform.position.x} {box.transform.position.y} {box.transform.position.x + dx} {box.transform.position.y}"));

    /// <summary>
    /// Three calls empty all three hearts that Hearts counts, which the tests expect to open the
    /// end panel.
    /// </summary>
    static void LoseAllLives(GameManagerScript game)
    {
        for (int i = 0; i < 3; i++)
            game.decreaseRight();
    }

    [Fact]
    public void BoxesFallAndScoreWhenSwipedTheWayTheirColourAsks()
    {
        StartGameWithoutHints();

        // The first spawn of a fresh game is a single green box at (0, 7, 0); it is swiped once it
        // has fallen below y = 3, and the right wall is then expected to flash (0, 170, 0).
        var green = NextSpawn().Single();
        Assert.Equal("green_square(Clone)", green.name);
        Assert.Equal(new Vector3(0, 7, 0), green.transform.position);
        FramesUntil(() => green.transform.position.y < 3);
        Swipe(green, 1);
        FramesUntil(() => TextOf("ScoreText") == "1", 30);
        Color32 flash = Find("RightWall").GetComponent<MeshRenderer>().material.color;
        Assert.Equal((0, 170, 0), (flash.r, flash.g, flash.b));

        // Red is swiped left; blue is left alone and is still expected to score within 200 frames
        // without costing a heart.
        var red = NextSpawn().Single();
        FramesUntil(() => red.transform.position.y < 5);
        Swipe(red, -1);
        FramesUntil(() => TextOf("ScoreText") == "2", 30);

        Assert.Equal("blue_square(Clone)", NextSpawn().Single().name);
        FramesUntil(() => TextOf("ScoreText") == "3", 200);
        Assert.Equal(3, Hearts());
    }

    [Fact]
    public void FirstGreenBoxStopsPlayForItsHintUntilTheNextHit()
    {
        StartGame();

        // One frame after the spawn TouchScript is still absent; it appears together with the
        // hint, and the green box then keeps the same height for ten frames until it is swiped.
        var green = NextSpawn().Single();
        Host.Frames(1);
        Assert.Null(Find("TouchScript"));
        FramesUntil(() => Find("GreenText") != null);
        Assert.NotNull(Find("flick(Clone)"));
        Assert.NotNull(Find("TouchScript"));
        float stoppedAt = green.transform.position.y;
        Host.Frames(10);
        Assert.Equal(stoppedAt, green.transform.position.y);

        Swipe(green, 1);
        FramesUntil(() => TextOf("ScoreText") == "1", 30);
        // The extra frame lets the flick hint and GreenText go before they are looked up, and
        // greenInsShowed is expected to be stored as "true".
        Host.Frames(1);
        Assert.Null(Find("flick(Clone)"));
        Assert.Null(Find("GreenText"));
        Assert.Equal("true", PlayerPrefs.GetString("greenInsShowed"));
    }

    [Fact]
    public void TheBlueHintShowsUntilTheFirstBlueBoxLandsAndIsRemembered()
    {
        // With only the blue hint unseen, a blue box placed at y = -4.4, near the bottom-wall spot
        // the theory below uses (y = -4.7), shows its hint after one frame; two frames later it
        // has scored and the hint is gone.
        var game = StartGame("greenInsShowed true", "redInsShowed true");

        Place(game, "blue_square", 0, -4.4f);
        Host.Frames(1);
        Assert.Equal("DON'T SWIPE BLUE BOX!", TextOf("BlueText"));
        Host.Frames(2);
        Assert.Equal("1", TextOf("ScoreText"));
        Assert.Null(Find("BlueText"));
        Assert.Equal("true", PlayerPrefs.GetString("blueInsShowed"));
    }

    /// <summary>
    /// As the rows use them, x = 2.7 is the right wall, x = -2.7 the left and y = -4.7 the bottom.
    /// Green wants the right wall, red the left, blue the bottom; a wrong wall costs a heart
    /// without scoring, and purple on the left changes neither.
    /// </summary>
    [Theory]
    [InlineData("green_square", 2.7f, 0f, "1", 3)]
    [InlineData("green_square", -2.7f, 0f, "0", 2)]
    [InlineData("green_square", 0f, -4.7f, "0", 2)]
    [InlineData("red_square", -2.7f, 0f, "1", 3)]
    [InlineData("red_square", 2.7f, 0f, "0", 2)]
    [InlineData("red_square", 0f, -4.7f, "0", 2)]
    [InlineData("blue_square", 0f, -4.7f, "1", 3)]
    [InlineData("blue_square", -2.7f, 0f, "0", 2)]
    [InlineData("yellow_square", 2.7f, 0f, "0", 2)]
    [InlineData("purple_square", -2.7f, 0f, "0", 3)]
    public void EachColourHasItsRightAndWrongWalls(string box, float x, float y, string score, int hearts)
    {
        var game = StartGameWithoutHints();

        var placed = Place(game, box, x, y);
        Host.Frames(1);

        // Find matches the clone's name, ending in "(Clone)", so null here means no live box of
        // that name is left one frame after it touched the wall.
        Assert.Null(Find(placed.name));
        Assert.Equal(score, TextOf("ScoreText"));
        Assert.Equal(hearts, Hearts());
    }

    [Fact]
    public void YellowOntoBlackScoresAndABoxOntoTheHeartGivesALifeBack()
    {
        var game = StartGameWithoutHints();

        // The yellow box is placed 0.8 from the black one so they touch at once; the hit scores 1
        // and removes both, and the particle system is expected to point from the black box toward
        // the yellow one, -x here and +x in the mirrored case.
        Place(game, "black_square", 1, 0);
        Place(game, "yellow_square", 0.2f, 0);
        Host.Frames(1);
        Assert.Equal("1", TextOf("ScoreText"));
        Assert.Empty(Squares());
        var particles = game.GetComponent<Constants>().particleSystem.transform;
        Assert.Equal(-1, (particles.rotation * Vector3.forward).x, 3);
        Place(game, "black_square", -1, 0);
        Place(game, "yellow_square", -0.2f, 0);
        Host.Frames(1);
        Assert.Equal(1, (particles.rotation * Vector3.forward).x, 3);

        // One heart is lost first so the heart box, touched by a red box, has a life to give back;
        // the count returns to 3 and both boxes are removed.
        game.decreaseRight();
        Place(game, "heart_square", 1, 0);
        Place(game, "red_square", 0.2f, 0);
        Host.Frames(1);
        Assert.Equal(3, Hearts());
        Assert.Empty(Squares());
    }

    [Fact]
    public void PurpleDoublesThePointsForFiveSeconds()
    {
        var game = StartGameWithoutHints();

        // Purple at the right wall starts double points, so the next green hit adds 2. Once
        // doublePointText has gone, which is allowed up to 340 frames, a hit adds 1 again: 2 + 1 =
        // 3.
        Place(game, "purple_square", 2.7f, 0);
        Host.Frames(1);
        Assert.NotNull(Find("doublePointText"));
        Place(game, "green_square", 2.7f, 0);
        Host.Frames(1);
        Assert.Equal("2", TextOf("ScoreText"));

        FramesUntil(() => Find("doublePointText") == null, 340);
        Place(game, "green_square", 2.7f, 0);
        Host.Frames(1);
        Assert.Equal("3", TextOf("ScoreText"));
    }

    [Fact]
    public void StagesFollowTheScore()
    {
        var game = StartGameWithoutHints();
        // Speed 0 keeps spawned boxes where they appear, so their position and scale can be read
        // before they reach a wall.
        game.sceneObjectSpeed = 0;

        // Each score is set before the spawn it should affect: from 10 boxes are smaller than
        // scale 1, at 20 the box spawns at x = 0, at 30 at x = -1.4. Each box is destroyed once
        // checked.
        SetScore("10");
        var first = NextSpawn().Single();
        Host.Frames(3);
        Assert.True(first.transform.localScale.x < 1, "small boxes from 10");
        SetScore("20");
        Object.Destroy(first);

        var second = NextSpawn().Single();
        Assert.Equal(0, second.transform.position.x);
        SetScore("30");
        Object.Destroy(second);

        var third = NextSpawn().Single();
        Assert.Equal(-1.4f, third.transform.position.x, 2);
        Object.Destroy(third);
        // With a heart missing at score 30 no red_heart spawns yet; once the score is 40 one does,
        // and a later spawn includes a purple box.
        game.decreaseRight();

        var fourth = NextSpawn();
        Assert.DoesNotContain(fourth, s => s.name == "red_heart(Clone)");
        SetScore("40");
        fourth.ToList().ForEach(Object.Destroy);

        var fifth = NextSpawn();
        Assert.Contains(fifth, s => s.name == "red_heart(Clone)");
        fifth.ToList().ForEach(Object.Destroy);

        Assert.Contains(NextSpawn(), s => s.name == "purple_square(Clone)");
    }

    [Fact]
    public void EscapeThePauseButtonAndTheBackgroundPauseAndResume()
    {
        StartGameWithoutHints();
        var green = NextSpawn().Single();

        // Escape pauses: the pause panel opens, TouchScript is removed, the button shows
        // resumeImage and the box keeps its height over five frames. A second Escape resumes and
        // the box falls again.
        Run("key Escape", "frames 1");
        Assert.NotNull(Find("pausePanel"));
        Assert.Null(Find("TouchScript"));
        Assert.Equal("resumeImage", Find("PauseButton").GetComponent<Image>().sprite.name);
        float pausedAt = green.transform.position.y;
        Host.Frames(5);
        Assert.Equal(pausedAt, green.transform.position.y);

        Run("key Escape", "frames 3");
        Assert.Null(Find("pausePanel"));
        Assert.Equal("pauseImage", Find("PauseButton").GetComponent<Image>().sprite.name);
        Assert.True(green.transform.position.y < pausedAt);

        // Resuming and then going to the background in the same step leaves the pause panel open
        // after a frame.
        Run("call GameControlObject onPauseButtonClick");
        Assert.NotNull(Find("pausePanel"));
        Run("call GameControlObject onResumeButtonClick", "background", "frames 1");
        Assert.NotNull(Find("pausePanel"));
    }

    [Theory]
    [InlineData(typeof(GreenScript))]
    [InlineData(typeof(RedScript))]
    [InlineData(typeof(BlueScript))]
    public void ABoxOnAScreenWithoutTheGameTakesItsHitsQuietly(Type script)
    {
        // Only Root is loaded, not the Game scene, when these colour scripts see a collision; the
        // test passes as long as no NullReferenceException message reaches the log.
        Run("load Root", "frames 1");
        var box = new GameObject("box");
        box.AddComponent<Collider2D>();
        box.AddComponent(script);
        new GameObject("other").AddComponent<Collider2D>();
        Host.Frames(1);

        Assert.DoesNotContain(log, l => l.StartsWith("NullReferenceException"));
    }

    [Fact]
    public void LosingTheLastHeartEndsTheGameAndCoinsBuyAContinue()
    {
        // The stored high score is 4 and the label shows 5. Three green boxes at the wrong (left)
        // wall empty all hearts in one frame, the end panel opens and the high score becomes 5; a
        // frame later the continue offer shows countText 3 and no retry button yet.
        var game = StartGameWithoutHints("coin 3", "rgbHighScore 4");
        SetScore("5");

        foreach (var y in new[] { -2f, 0f, 2f })
            Place(game, "green_square", -2.7f, y);
        Host.Frames(1);
        Assert.Equal(0, Hearts());
        Assert.NotNull(Find("endPanel"));
        Assert.Equal(5, PlayerPrefs.GetInt("rgbHighScore"));
        Host.Frames(1);
        Assert.Equal("3", TextOf("countText"));
        Assert.Null(Find("retryButton"));

        // The first continue costs one coin, 3 - 1 = 2, and all three hearts return.
        Run("call GameControlObject onCoinButtonClick", "frames 1");
        Assert.Equal(3, Hearts());
        Assert.Null(Find("endPanel"));
        Assert.Equal("2", PlayerPrefs.GetString("coin"));
    }

    [Fact]
    public void EachContinueCostsTwiceTheLastAndWithoutCoinsTheFinalScoreShows()
    {
        // Continues cost 1 then 2 coins, so 3 coins pay for exactly two: 3 - 1 - 2 = 0. The third
        // loss then shows no coin button, only the final score with retry and main-menu buttons,
        // and loading Game again restores three hearts.
        var game = StartGameWithoutHints("coin 3");

        LoseAllLives(game);
        Assert.Equal("1 COIN", Find("coinButton").transform.GetChild(0).GetComponent<Text>().text);
        game.onCoinButtonClick();
        LoseAllLives(game);
        Assert.Equal("2 COIN", Find("coinButton").transform.GetChild(0).GetComponent<Text>().text);
        game.onCoinButtonClick();
        Assert.Equal("0", PlayerPrefs.GetString("coin"));

        LoseAllLives(game);
        Assert.Null(Find("coinButton"));
        Assert.Equal("SCORE :\n0", TextOf("finalScoreText"));
        Assert.NotNull(Find("retryButton"));
        Assert.NotNull(Find("endMainButton"));

        Run("call GameControlObject onButtonClick Game", "frames 1");
        Assert.Null(Find("endPanel"));
        Assert.Equal(3, Hearts());
    }

    [Theory]
    [InlineData("no")]
    [InlineData("yes")]
    public void AnInterstitialIsRequestedWithoutNoAdsAndShownWhenTheContinueOfferEnds(string noAds)
    {
        // The interstitial is loaded at start only when no_ads is "no", is not shown at the moment
        // of losing, and is shown once the continue offer gives way to the retry button, within
        // 300 frames.
        var game = StartGameWithoutHints("no_ads " + noAds, "coin 3");
        Assert.Equal(noAds == "no", log.Contains("Interstitial ad unexpected_platform loaded"));

        LoseAllLives(game);
        Assert.DoesNotContain("Interstitial ad unexpected_platform shown", log);
        FramesUntil(() => Find("retryButton") != null, 300);
        Assert.Equal(noAds == "no", log.Contains("Interstitial ad unexpected_platform shown"));
        Assert.Equal("SCORE :\n0", TextOf("finalScoreText"));
    }

    [Fact]
    public void HitsPlayTheirSoundsOnlyWithAudioOn()
    {
        // With audioOnOff True a green hit on its right wall plays trueHit and a red hit there
        // plays falseHit; after the pref is overwritten with no value and the log cleared, a hit
        // plays nothing.
        var game = StartGameWithoutHints("audioOnOff True");

        Place(game, "green_square", 2.7f, 0);
        Place(game, "red_square", 2.7f, 2);
        Host.Frames(1);
        Assert.Contains("Audio plays trueHit", log);
        Assert.Contains("Audio plays falseHit", log);

        Run("pref audioOnOff ");
        log.Clear();
        Place(game, "green_square", 2.7f, 0);
        Host.Frames(1);
        Assert.DoesNotContain(log, l => l.StartsWith("Audio plays"));
    }

    [Fact]
    public void AFallingBoxDrawsATrailOfUpToTwentyPoints()
    {
        StartGameWithoutHints();
        var box = NextSpawn().Single().transform;

        // After five frames the trail holds four to six points; by 35 frames it holds exactly 20,
        // oldest first, so point 0 is higher than point 19, which equals the box's current
        // position.
        Host.Frames(5);
        var trail = box.GetComponent<LineRenderer>();
        Assert.InRange(trail.positionCount, 4, 6);
        Host.Frames(30);
        Assert.Equal(20, trail.positionCount);
        Assert.True(trail.GetPosition(0).y > trail.GetPosition(19).y);
        Assert.Equal(box.position, trail.GetPosition(19));
    }

    [Theory]
    [InlineData(1080, 1440, 8f, 1f)]
    [InlineData(1080, 2400, 6f, 0.8f)]
    public void AScreenThatIsNotNineBySixteenScalesTheField(int width, int height, float backgroundWidth, float boxScale)
    {
        Screen.SetResolution(width, height, true);
        var game = StartGameWithoutHints();

        // MULTIPLIER is the screen's aspect over 9:16. For 1080 x 1440 that is 0.75 / 0.5625 =
        // 1.333, with a background 8 wide, a bottom wall 6 x 1.333 = 8 wide and boxes at scale 1;
        // for 1080 x 2400 it is 0.45 / 0.5625 = 0.8, with a background 6 wide, a wall 4.8 wide and
        // boxes at 0.8.
        Assert.Equal((float)width / height / (9f / 16f), game.MULTIPLIER, 3);
        Assert.Equal(backgroundWidth, Find("grey_background").transform.localScale.x, 3);
        Assert.Equal(6 * game.MULTIPLIER, Find("BottomWall").transform.localScale.x, 3);
        Assert.Equal(boxScale, NextSpawn().Single().transform.localScale.x, 3);
    }

    [Fact]
    public void PanelsAreFittedToTheScreenOnlyOnceHoweverOftenTheyOpen()
    {
        Screen.SetResolution(1080, 1440, true);
        var game = StartGameWithoutHints("coin 3");

        // Pausing, resuming, losing and continuing twice, then going to the background and back,
        // opens each panel several times; the panel scales must still equal MULTIPLIER (1.333 at
        // 1080 x 1440), not its square, and countText's local y must be 1 / 1.333 = 0.75.
        for (int i = 0; i < 2; i++)
        {
            game.onPauseButtonClick();
            game.onResumeButtonClick();
            LoseAllLives(game);
            game.onCoinButtonClick();
        }
        Run("background", "frames 1");
        game.onResumeButtonClick();
        game.onPauseButtonClick();
        Assert.Equal(game.MULTIPLIER, game.pausePanel.transform.localScale.x, 3);
        Assert.Equal(game.MULTIPLIER, game.endPanel.transform.localScale.x, 3);
        Assert.Equal(1 / game.MULTIPLIER, game.endPanel.transform.Find("countText").localPosition.y, 3);
    }
}
