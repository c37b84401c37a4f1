/*
 * Draws a trail behind the object this component sits on. Start first removes child objects and
 * configures a new LineRenderer, then launches a coroutine. After every frame the coroutine
 * records the object's position and keeps only the latest twenty points, so the drawn line follows
 * the object's recent path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineController : MonoBehaviour {

    public Color c1 = Color.yellow;

    /// <summary>
    /// Maximum number of recorded points kept, and so the trail's length in frames.
    /// </summary>
    private int positionCount = 20;
    /// <summary>
    /// Holds boxed Vector3 positions, oldest first. They are cast back when handed to the renderer.
    /// </summary>
    private ArrayList posVectors = new ArrayList();

    void Start () {
        reloadLineRenderer();

        StartCoroutine(renderLine());
	}
	
	void Update () {
	}
    IEnumerator renderLine()
    {
        while (true)
        {
            // Resumes after the frame has rendered, so each recorded point is that frame's final
            // position.
            yield return new WaitForEndOfFrame();
            {
                posVectors.Add(gameObject.transform.position);

                LineRenderer lineRenderer = GetComponent<LineRenderer>();
                // The end width is recomputed every frame so it follows scale changes; for
                // example, a localScale.x of 0.5 gives 1.6.
                lineRenderer.endWidth = 3.2f * gameObject.transform.localScale.x;

                // Trace: the 20th point makes Count 20 and the trim loop runs zero times. On the
                // next frame Count is 21, so the loop removes index 0 once, back to 20.
                if (posVectors.Count >= positionCount)
                {
                    for (int i = 0; i < posVectors.Count - positionCount; i++)
                        posVectors.RemoveAt(0);

                    // positionCount is set before SetPosition, because indexes past the count
                    // cannot be written.
                    lineRenderer.positionCount = posVectors.Count;

                    for (int i = 0; i < posVectors.Count; i++)
                    {
                        lineRenderer.SetPosition(i, (Vector3)posVectors[i]);
                    }
                }
                else
                {
                    lineRenderer.positionCount = posVectors.Count;

                    for (int i = 0; i < posVectors.Count; i++)
                    {
                        lineRenderer.SetPosition(i, (Vector3)posVectors[i]);
                    }
                }
            }
            
        }
        
    }
    void reloadLineRenderer()
    {
        // Removes every child object. Destroy takes effect at the end of the current frame, not
        // immediately.
        foreach (Transform child in gameObject.transform)
        {
            Destroy(child.gameObject);
        }


        // Adds a new renderer on each call. The GetComponent call in the coroutine fetches it by
        // type every frame.
        LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
        lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
        lineRenderer.widthMultiplier = .3f;
        lineRenderer.positionCount = 0;
        lineRenderer.numCapVertices = 0;
        lineRenderer.numCornerVertices = 0;
        lineRenderer.endWidth = 3.2f * gameObject.transform.localScale.x;
        // Index 0 holds the oldest point, so the trail narrows to zero at its tail and is widest
        // at the object's current position.
        lineRenderer.startWidth = 0;
        // With -1, the line draws behind renderers left at the default order 0 in the same sorting
        // layer.
        lineRenderer.sortingOrder = -1;

        float alpha = 1;
        Gradient gradient = new Gradient();
        // Both keys use c1 at full alpha, so the line is one solid colour. c1 is read only here,
        // so changing it after Start has no effect.
        gradient.SetKeys(
                new GradientColorKey[] { new GradientColorKey(c1,0), new GradientColorKey(c1, 1) },
                new GradientAlphaKey[] { new GradientAlphaKey(alpha, 0), new GradientAlphaKey(alpha, 1) });
        lineRenderer.colorGradient = gradient;
    }
}
