/*
 * Rotates the board by each rotation step reported by its PinnedTransformGesture. It subscribes on
 * enable and unsubscribes on disable, so a re-enabled object never holds two handlers.
 */
using UnityEngine;
using TouchScript.Gestures;

namespace TouchScript.Examples.Checkers
{
    public class Board : MonoBehaviour {

        private PinnedTransformGesture gesture;

        private void OnEnable()
        {
            gesture = GetComponent<PinnedTransformGesture>();
            gesture.Transformed += transformedHandler;
        }

        private void OnDisable()
        {
            gesture.Transformed -= transformedHandler;
        }

        private void transformedHandler(object sender, System.EventArgs e) {
            // The rotation is applied to localRotation, so steps add up relative to the parent.
            transform.localRotation *= Quaternion.AngleAxis(gesture.DeltaRotation, gesture.RotationAxis);
        }
    }
}
