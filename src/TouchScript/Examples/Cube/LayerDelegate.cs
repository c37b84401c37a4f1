/*
 * Sends touches from Source only to RenderTextureLayer. Every other layer gets all touches except
 * those from Source.
 */
using UnityEngine;
using TouchScript.Layers;

namespace TouchScript.Examples.Cube
{
	public class LayerDelegate : MonoBehaviour, ILayerDelegate
	{
		public RedirectInput Source;
		public TouchLayer RenderTextureLayer;
		
		public bool ShouldReceiveTouch(TouchLayer layer, TouchPoint touch)
		{
			if (layer == RenderTextureLayer)
			{
				return touch.InputSource == Source;
			}
			return touch.InputSource != Source;
		}
	}
}
