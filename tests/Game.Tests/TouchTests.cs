/*
 * Drives TouchScript example scenes with scripted drags and checks what each gesture does: in the
 * Colors scene circles merge only when one is dragged onto another, a drag around the origin turns
 * the Checkers board, and in the Cube scene two camera layers share one delegate while redirected
 * drags reach one cube only. Circles and Drag set up the layout and build the drag commands.
 */
using System;
using System.Linq;
using TouchScript.Behaviors.Visualizer;
using TouchScript.Examples.Colors;
using TouchScript.Examples.Cube;
using TouchScript.Layers;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TouchTests : Play
{
    /// <summary>
    /// The nine preset colours a freshly loaded circle may carry; the test compares them as Color32
    /// so small float differences don't fail it.
    /// </summary>
    static readonly Color[] palette = { Color.blue, Color.cyan, Color.gray, Color.green, Color.magenta, Color.red, Color.white, Color.yellow, Color.black };

    /// <summary>The Colors scene with its circles laid in a row 10 apart, so that none touches another.</summary>
    static Circle[] Circles()
    {
        Run("load Colors", "frames 1");
        var circles = Object.FindObjectsOfType<Circle>();
        for (int i = 0; i < circles.Length; i++)
            circles[i].transform.localPosition = new Vector3(10 * i, 50, 0);
        Host.Frames(1);
        return circles;
    }

    /// <summary>
    /// Formats with the invariant culture so coordinates keep a '.' decimal point whatever the
    /// machine's locale; source goes last and may be empty.
    /// </summary>
    static void Drag(Vector3 from, Vector3 to, string source = "") =>
        Run(FormattableString.Invariant($"drag {from.x} {from.y} {to.x} {to.y} {source}"));

    [Fact]
    public void DraggingOneCircleOntoAnotherMergesThem()
    {
        Run("load Colors", "frames 1");
        Assert.Equal(10, Find("Container").transform.childCount);
        Assert.All(Object.FindObjectsOfType<Circle>(), c => Assert.Contains((Color32)c.GetComponent<Renderer>().sharedMaterial.color, palette.Select(p => (Color32)p)));

        var circles = Circles();
        Color a = circles[0].GetComponent<Renderer>().sharedMaterial.color, b = circles[1].GetComponent<Renderer>().sharedMaterial.color;
        Drag(circles[0].transform.position, circles[1].transform.position);

        var merged = Object.FindObjectsOfType<Circle>();
        // Ten circles become nine, so the dragged and target circles are both gone and one merged
        // circle has taken their place.
        Assert.Equal(9, merged.Length);
        // Unity adds "(Clone)" on each instantiation, so the merged circle is a clone of a clone;
        // it sits at circles[1]'s laid-out spot (10·1, 50, 0) and takes the halfway colour of the
        // pair.
        var made = merged.Single(c => c.name == "Circle(Clone)(Clone)");
        Assert.Equal(new Vector3(10, 50, 0), made.transform.localPosition);
        Assert.Equal((Color32)Color.Lerp(a, b, 0.5f), (Color32)made.GetComponent<Renderer>().sharedMaterial.color);
        Assert.Equal(1.41f, made.transform.localScale.x, 2);

        Drag(made.transform.position, new Vector3(500, 500, 0));
        Assert.Equal(9, Object.FindObjectsOfType<Circle>().Length);
    }

    [Fact]
    public void OnlyADraggedCircleMergesAndOnlyOnce()
    {
        var circles = Circles();
        // Overlap without a drag merges nothing, even after two frames.
        circles[1].transform.position = circles[0].transform.position;
        Host.Frames(2);
        Assert.Equal(10, Object.FindObjectsOfType<Circle>().Length);

        circles[3].transform.position = circles[2].transform.position + new Vector3(0.5f, 0, 0);
        Host.Frames(1);
        // circles[2] and circles[3] already overlap, yet dropping circles[4] onto them gives a
        // single merge, 10 to 9.
        Drag(circles[4].transform.position, circles[2].transform.position);
        Assert.Equal(9, Object.FindObjectsOfType<Circle>().Length);
    }

    [Fact]
    public void DraggingAroundTheBoardTurnsIt()
    {
        // From (10,10) to (12,12) the drag points straight away from the origin, so the board
        // keeps its rotation.
        Run("load Checkers", "drag 10 10 12 12");
        var board = Find("Board").transform;
        Assert.Equal(Vector3.right, board.rotation * Vector3.right);

        // From (2,0) to (0,2) the drag sweeps a quarter turn about the origin, turning the board's
        // right axis to up.
        Run("drag 2 0 0 2");
        Assert.Equal(Vector3.up, board.rotation * Vector3.right);
    }

    [Fact]
    public void RedirectedTouchesReachOnlyTheRenderTextureLayerAndHideTheirProxy()
    {
        Run("load Cube", "frames 1");
        var layerDelegate = Find("Init").GetComponent<LayerDelegate>();
        Assert.All(new[] { "Camera", "Scene Camera" }, c => Assert.Same(layerDelegate, Find(c).GetComponent<CameraLayer>().Delegate));

        // A plain one-unit drag leaves Cube at x 1 and Scene Cube at x 100 and shows a proxy; with
        // RedirectInput only Scene Cube moves, to 101, and the proxy is hidden.
        Run("drag 0 0 1 0");
        Assert.Equal((1f, 100f), (Find("Cube").transform.position.x, Find("Scene Cube").transform.position.x));
        Assert.True(Object.FindObjectsOfType<TouchProxy>().Last().Shown);

        Run("drag 0 0 1 0 RedirectInput");
        Assert.Equal((1f, 101f), (Find("Cube").transform.position.x, Find("Scene Cube").transform.position.x));
        Assert.False(Object.FindObjectsOfType<TouchProxy>().Last().Shown);
    }
}
