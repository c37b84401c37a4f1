using TouchScript.Behaviors.Visualizer;
using TouchScript.Examples.Checkers;
using TouchScript.Examples.Colors;
using TouchScript.Examples.Cube;
using TouchScript.Gestures;
using TouchScript.InputSources;
using TouchScript.Layers;
using UnityEngine;

/// <summary>
/// The touch library's sample scenes, each with a camera layer and the device's input source.
/// </summary>
public static class TouchScenes
{
    /// <summary>Circles that merge when one is dragged onto another.</summary>
    public static void Colors()
    {
        Scenes.Camera("Main Camera", new Vector3(0, 0, -10), 100);
        Host.device = Scenes.Make("TouchScript").AddComponent<InputSource>();
        var circle = Engine.Prefab("Circle");
        circle.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
        circle.AddComponent<TransformGesture>();
        circle.AddComponent<Collider2D>().isTrigger = true;
        circle.AddComponent<Circle>();
        var colors = Scenes.Make("Colors");
        Scenes.Make("Container", colors.transform);
        var spawner = colors.AddComponent<TouchScript.Examples.Colors.Colors>();
        spawner.Prefab = circle.transform;
        spawner.Total = 10;
    }

    /// <summary>A board turned about its pinned centre.</summary>
    public static void Checkers()
    {
        Scenes.Camera("Main Camera", new Vector3(0, 0, -10), 5);
        Host.device = Scenes.Make("TouchScript").AddComponent<InputSource>();
        var board = Scenes.Make("Board", null, Vector3.zero, new Vector3(8, 8, 1));
        board.AddComponent<PinnedTransformGesture>();
        board.AddComponent<Collider2D>();
        board.AddComponent<Board>();
    }

    /// <summary>
    /// Two cameras apart in space: "Camera" sees the device's touches, "Scene Camera" (the
    /// render-texture view) only those that RedirectInput passes on.
    /// </summary>
    public static void Cube()
    {
        Scenes.Camera("Camera", new Vector3(0, 0, -10), 5);
        var sceneLayer = Scenes.Camera("Scene Camera", new Vector3(100, 0, -10), 5).GetComponent<CameraLayer>();
        Host.device = Scenes.Make("TouchScript").AddComponent<InputSource>();
        var redirect = Scenes.Make("RedirectInput").AddComponent<RedirectInput>();
        foreach (var (name, x) in new[] { ("Cube", 0f), ("Scene Cube", 100f) })
        {
            var target = Scenes.Make(name, null, new Vector3(x, 0, 0), new Vector3(2, 2, 2));
            target.AddComponent<TransformGesture>();
            target.AddComponent<Collider2D>();
        }
        var init = Scenes.Make("Init");
        var layerDelegate = init.AddComponent<LayerDelegate>();
        layerDelegate.Source = redirect;
        layerDelegate.RenderTextureLayer = sceneLayer;
        init.AddComponent<Init>();
        var proxy = Engine.Prefab("Touch Proxy").AddComponent<CustomTouchProxy>();
        Scenes.Make("Visualizer").AddComponent<TouchVisualizer>().TouchProxy = proxy;
    }
}
