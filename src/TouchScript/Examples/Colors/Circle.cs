/*
 * Merges two circles when one is being dragged into the other. The dragged circle kills the other
 * one and clones itself at a combined size and blended colour, then kills itself.
 */
using UnityEngine;
using TouchScript.Gestures;


namespace TouchScript.Examples.Colors
{
	public class Circle : MonoBehaviour
	{
		public Color Kill()
		{
			// Setting this first makes the other circle ignore the trigger event it gets from the
			// same contact.
			isDestroyed = true;
			GetComponent<TransformGesture>().Cancel(true, true);
			GetComponent<TransformGesture>().Cancel(true, true);
			var color = GetComponent<Renderer>().sharedMaterial.color;
			Destroy(gameObject);
			return color;
		}

		private bool isDestroyed;

		private void OnTriggerEnter2D (Collider2D other)
		{
			if (isDestroyed) 
			{
				return;
			}
			
			var gesture = GetComponent<TransformGesture>();
			// Only a circle whose gesture has Began or Changed, that is, one being dragged, starts
			// a merge.
			if (gesture.State != TransformGesture.GestureState.Changed && gesture.State != TransformGesture.GestureState.Began) 
			{
				return;
			}
			
			var otherCircle = other.GetComponent<Circle>();
			if (!otherCircle) return;
			
			var otherColor = otherCircle.Kill();
			// The new scale is the root of the sum of squares. For scales 3 and 4 it gives 5, so
			// the areas add up.
			var scale = Mathf.Sqrt(otherCircle.transform.localScale.x * otherCircle.transform.localScale.x + transform.localScale.x * transform.localScale.x);
			var color = Color.Lerp(GetComponent<Renderer>().sharedMaterial.color, otherColor, 0.5f);
			
			var clone = Instantiate(gameObject);
			clone.transform.SetParent(transform.parent);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = new Vector3(scale, 1, scale);
			clone.GetComponent<Renderer>().sharedMaterial.color = color;
			Kill();
		}
	}
}
