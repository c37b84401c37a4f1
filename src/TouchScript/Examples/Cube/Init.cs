/*
 * Gives both CameraLayer components, on "Scene Camera" and on "Camera", the same LayerDelegate, so
 * both layers filter touches by one rule.
 */
using TouchScript.Layers;
using UnityEngine;

namespace TouchScript.Examples.Cube
{
	public class Init : MonoBehaviour
	{
	    private void Start()
	    {
            var layerDelegate = GetComponent<LayerDelegate>();
            GameObject cameraGO = GameObject.Find("Scene Camera");
            var cameraLayer = cameraGO.GetComponent<CameraLayer>();
            cameraLayer.Delegate = layerDelegate;

            // Mobile renderer:
            cameraGO = GameObject.Find("Camera");
            cameraLayer = cameraGO.GetComponent<CameraLayer>();
            cameraLayer.Delegate = layerDelegate;
	    }
	}
}
