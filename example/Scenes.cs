/*
 * Builds the game's scenes in code, as builders that Host registers by name. Root adds four
 * service objects. Game makes the camera, the device's touch input (stored in Host.device), the
 * walls around the play field, the canvas with score, hearts, hints and pause and end panels, and
 * GameControlObject, whose GameManagerScript is then handed every object, prefab, sprite and sound
 * it uses. Piece and flick prefabs come from Engine.Prefab. Names matter: BlueScript finds
 * ScoreText, GameControlObject, BlueText and the walls by name.
 */
using System;
using TouchScript.InputSources;
using TouchScript.Layers;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the Unity editor would have laid them out: objects, components and the
/// fields the inspector fills. Sprites and sounds are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>The start-up scene: SceneRooter and the services that outlive scene loads.</summary>
    public static void Root()
    {
        Make("SceneRooter").AddComponent<SceneRooter>();
        Make("DataGetter").AddComponent<DataGetter>();
        Make("IAPManager").AddComponent<IAPManager>();
        Make("PlayFabManager").AddComponent<PlayFabManager>();
    }

    public static void Game()
    {
        var camera = Camera("Main Camera", new Vector3(0, 0, -10), 5);
        var touchScript = Make("TouchScript");
        Host.device = touchScript.AddComponent<InputSource>();

        // The background spans x -3..3 and y -5..5. The side walls are 2 wide at x ±4, so their
        // inner faces sit at ±3, and the bottom wall, 1 high at y -5.5, tops out at -5. The
        // background sits at z 1, behind the pieces.
        Make("grey_background", null, new Vector3(0, 0, 1), new Vector3(6, 10, 1));
        // BlueScript compares collisions against these names: BottomWall scores, and LeftWall and
        // RightWall are wrong hits.
        Wall("LeftWall", new Vector3(-4, 0, 0), new Vector3(2, 12, 1));
        Wall("RightWall", new Vector3(4, 0, 0), new Vector3(2, 12, 1));
        Wall("BottomWall", new Vector3(0, -5.5f, 0), new Vector3(6, 1, 1));
        // Boxes come in from above through the top wall, so it only marks the top of the field.
        var topWall = Wall("TopWall", new Vector3(0, 6.3f, 0), new Vector3(6, 1, 1));
        // A trigger raises trigger events, not OnCollisionEnter2D, so BlueScript's collision
        // handler never sees this wall.
        topWall.GetComponent<Collider2D>().isTrigger = true;
        Make("LeftSpecs");
        // Handed to Constants below, where pieces fetch it to play at their point of impact.
        var particles = Make("Particle System").AddComponent<ParticleSystem>();

        var canvas = Make("Canvas").transform;
        // Starts at '0' because pieces int.Parse this text to add points; an empty text would
        // throw.
        Label("ScoreText", canvas, "0", new Vector3(0, 4.5f, 0));
        var pauseImage = new Sprite { name = "pauseImage" };
        Make("PauseButton", canvas).AddComponent<Image>().sprite = pauseImage;
        var hearts = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Hearts run left to right at x -2.4, -1.8 and -1.2 (a step of 0.6), all at y 4.5.
            hearts[i] = Make("heart_" + (i + 1), canvas, new Vector3(-2.4f + 0.6f * i, 4.5f, 0)).transform;
            hearts[i].gameObject.AddComponent<Image>();
        }
        var hints = new Text[6];
        var hintNames = new[] { "GreenText", "RedText", "BlueText", "YelBlaText", "PurpleText", "RedHeartText" };
        // Hints start inactive, so GameObject.Find cannot see BlueText until it is shown. Their
        // order decides which index below becomes greenText, redText and so on.
        for (int i = 0; i < 6; i++)
            hints[i] = Label(hintNames[i], canvas, "", new Vector3(0, -2, 0), false);
        var doublePointText = Label("doublePointText", canvas, "X2", new Vector3(0, 3.5f, 0), false);
        var pausePanel = Make("pausePanel", canvas);
        pausePanel.SetActive(false);

        // The panel's children are built while it is active, and then the panel is turned off; the
        // children keep activeSelf true and appear along with it.
        var endPanel = Make("endPanel", canvas);
        var countText = Label("countText", endPanel.transform, "", new Vector3(0, 1, 0));
        var continueText = Label("continueText", endPanel.transform, "", new Vector3(0, 2, 0));
        var coinButton = Make("coinButton", endPanel.transform, new Vector3(0, -1, 0));
        coinButton.AddComponent<Image>();
        // Three buttons each have a child named Text, so these labels are reached through the
        // references passed below, not by name.
        var coinButtonText = Label("Text", coinButton.transform, "", Vector3.zero);
        var coinText = Label("coinText", endPanel.transform, "", new Vector3(0, -2, 0));
        var retryButton = Make("retryButton", endPanel.transform, new Vector3(-1, -3, 0));
        retryButton.AddComponent<Image>();
        var retryText = Label("Text", retryButton.transform, "", Vector3.zero);
        var endMainButton = Make("endMainButton", endPanel.transform, new Vector3(1, -3, 0));
        endMainButton.AddComponent<Image>();
        Label("Text", endMainButton.transform, "MENU", Vector3.zero);
        var finalScoreText = Label("finalScoreText", endPanel.transform, "", new Vector3(0, 1, 0));
        var expertModeText = Label("expertModeText", endPanel.transform, "", new Vector3(0, 3, 0), false);
        endPanel.SetActive(false);

        var control = Make("GameControlObject");
        control.AddComponent<Constants>().particleSystem = particles.gameObject;
        var audio = control.AddComponent<AudioSource>();
        var game = control.AddComponent<GameManagerScript>();
        game.green_square = Square("green_square", typeof(GreenScript), Color.green);
        game.red_square = Square("red_square", typeof(RedScript), Color.red);
        game.blue_square = Square("blue_square", typeof(BlueScript), Color.blue);
        game.yellow_square = Square("yellow_square", typeof(YellowScript), Color.yellow);
        game.black_square = Square("black_square", null, Color.black);
        game.purple_square = Square("purple_square", typeof(PurpleScript), Color.magenta);
        // Named red_heart; BlueScript matches it with StartsWith, so a copy with a suffix on its
        // name still counts.
        game.heart_square = Square("red_heart", null, Color.red);
        game.flick = Flick("flick");
        game.flick_two_side = Flick("flick_two_side");
        game.heart_1 = hearts[0];
        game.heart_2 = hearts[1];
        game.heart_3 = hearts[2];
        game.topWall = topWall.transform;
        // A box falls from y 7 to the bottom wall in about two seconds of 16 ms frames.
        game.sceneObjectSpeed = 4.6f;
        game.endPanel = endPanel;
        game.pausePanel = pausePanel;
        // Each hint is given twice: its GameObject here and its Text in the ...Lang fields further
        // down.
        game.greenText = hints[0].gameObject;
        game.redText = hints[1].gameObject;
        game.blueText = hints[2].gameObject;
        game.yelBlaText = hints[3].gameObject;
        game.purpleText = hints[4].gameObject;
        game.redHeartText = hints[5].gameObject;
        game.doublePointText = doublePointText.gameObject;
        game.touchScript = touchScript;
        game.resumeImage = new Sprite { name = "resumeImage" };
        game.pauseImage = pauseImage;
        game.camera = camera;
        game.audioSource = audio;
        game.trueHit = new AudioClip { name = "trueHit" };
        game.falseHit = new AudioClip { name = "falseHit" };
        game.countText = countText.gameObject;
        game.continueText = continueText.gameObject;
        game.coinButton = coinButton;
        game.coinButtonText = coinButtonText.gameObject;
        game.coinText = coinText.gameObject;
        game.retryButton = retryButton;
        game.endMainButton = endMainButton;
        game.expertModeText = expertModeText.gameObject;
        game.finalScoreText = finalScoreText.gameObject;
        game.greenLang = hints[0];
        game.redLang = hints[1];
        game.blueLang = hints[2];
        game.yelBlaLang = hints[3];
        game.purpleLang = hints[4];
        game.redHeartLang = hints[5];
        game.retryLang = retryText;
        game.continueLang = continueText;
        game.expertModeLang = expertModeText;
    }

    internal static GameObject Make(string name, Transform parent = null, Vector3 position = default, Vector3? scale = null)
    {
        var g = new GameObject(name);
        // Passing false keeps the local values, so position and scale are relative to the parent.
        // Scale defaults to one because a default Vector3 is zero and would collapse the object.
        g.transform.SetParent(parent, false);
        g.transform.localPosition = position;
        g.transform.localScale = scale ?? Vector3.one;
        return g;
    }

    internal static UnityEngine.Camera Camera(string name, Vector3 position, float size)
    {
        var g = Make(name, null, position);
        var camera = g.AddComponent<UnityEngine.Camera>();
        camera.orthographicSize = size;
        g.AddComponent<CameraLayer>();
        return camera;
    }

    static Text Label(string name, Transform parent, string text, Vector3 position, bool active = true)
    {
        var label = Make(name, parent, position).AddComponent<Text>();
        label.text = text;
        // Text is set before the active state, so an inactive label still holds its text for when
        // it is shown.
        label.gameObject.SetActive(active);
        return label;
    }

    static GameObject Wall(string name, Vector3 position, Vector3 scale)
    {
        var wall = Make(name, null, position, scale);
        wall.tag = "Wall";
        // White with alpha 0, so the walls are invisible; BlueScript recolours the bottom wall's
        // material on a scoring hit.
        wall.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { color = new Color(1, 1, 1, 0) };
        wall.AddComponent<Collider2D>();
        return wall;
    }

    /// <summary>A box prefab: tagged Square, lit, hit by touches and walls, with a trail.</summary>
    static Transform Square(string name, Type script, Color trail)
    {
        // Pieces are tagged Square and get a collider and a TransformGesture for touches. c1 takes
        // the trail colour, and pieces passed a null script (black and heart) get none.
        var square = Engine.Prefab(name);
        square.tag = "Square";
        square.AddComponent<Light>();
        square.AddComponent<Collider2D>();
        square.AddComponent<TransformGesture>();
        square.AddComponent<LineController>().c1 = trail;
        if (script != null)
            square.AddComponent(script);
        return square.transform;
    }

    static Transform Flick(string name)
    {
        var flick = Engine.Prefab(name);
        // BlueScript destroys every Instruction-tagged object on any collision.
        flick.tag = "Instruction";
        return flick.transform;
    }
}
