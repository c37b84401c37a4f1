// Stand-in for the TouchScript touch library (TouchScript), which no registry serves: input
// sources begin, move and end touches; camera layers give each touch the object it hits; gestures
// move or turn their objects; a visualizer shows a proxy per touch.
using System;
using System.Collections.Generic;
using System.Linq;
using TouchScript.Gestures;
using TouchScript.InputSources;
using TouchScript.Layers;
using UnityEngine;

namespace TouchScript
{
    public class TouchPoint
    {
        internal readonly List<Gesture> gestures = new List<Gesture>();
        public Vector2 Position { get; internal set; }
        public Vector2 PreviousPosition { get; internal set; }
        public InputSource InputSource { get; internal set; }
        public TouchLayer Layer { get; internal set; }
    }

    /// <summary>Tells visualizers of each touch that begins.</summary>
    public static class TouchManager
    {
        public static event Action<TouchPoint> TouchBegan;
        internal static void Began(TouchPoint touch) => TouchBegan?.Invoke(touch);
    }
}

namespace TouchScript.InputSources
{
    /// <summary>Touch positions are in world units from the position of the layer's camera.</summary>
    public class InputSource : MonoBehaviour
    {
        /// <summary>Null while this object is inactive: the touch is ignored.</summary>
        public TouchPoint BeginTouch(Vector2 position)
        {
            if (!gameObject.live)
                return null;
            var touch = new TouchPoint { Position = position, PreviousPosition = position, InputSource = this };
            foreach (var layer in TouchLayer.layers.ToList())
            {
                if (layer.Delegate != null && !layer.Delegate.ShouldReceiveTouch(layer, touch))
                    continue;
                var hit = layer.Hit(position);
                if (hit == null)
                    continue;
                touch.Layer = layer;
                touch.gestures.AddRange(hit.GetComponents<Gesture>());
                break;
            }
            TouchManager.Began(touch);
            touch.gestures.ForEach(g => g.touchBegan(touch));
            return touch;
        }

        public void MoveTouch(TouchPoint touch, Vector2 position)
        {
            if (touch == null || !gameObject.live)
                return;
            touch.PreviousPosition = touch.Position;
            touch.Position = position;
            touch.gestures.Where(g => g).ToList().ForEach(g => g.touchMoved(touch));
        }

        public void EndTouch(TouchPoint touch)
        {
            touch?.gestures.Where(g => g).ToList().ForEach(g => g.touchEnded(touch));
        }
    }
}

namespace TouchScript.Layers
{
    public interface ILayerDelegate
    {
        bool ShouldReceiveTouch(TouchLayer layer, TouchPoint touch);
    }

    public abstract class TouchLayer : MonoBehaviour
    {
        internal static readonly List<TouchLayer> layers = new List<TouchLayer>();

        /// <summary>Asked first; a layer whose delegate refuses a touch is skipped.</summary>
        public ILayerDelegate Delegate { get; set; }

        internal abstract GameObject Hit(Vector2 position);
        internal abstract Vector2 ToWorld(Vector2 position);

        void OnEnable() => layers.Add(this);
        void OnDisable() => layers.Remove(this);
    }

    public class CameraLayer : TouchLayer
    {
        internal override Vector2 ToWorld(Vector2 position) => (Vector2)transform.position + position;

        /// <summary>The collider nearest the camera under the touch whose object has a gesture.</summary>
        internal override GameObject Hit(Vector2 position)
        {
            var world = ToWorld(position);
            return Engine.objects.Where(g => g.live && g.GetComponent<Gesture>() != null)
                .Where(g => g.GetComponents<Collider2D>().Any(c => c.OverlapPoint(world)))
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
        }
    }
}

namespace TouchScript.Gestures
{
    public class Gesture : MonoBehaviour
    {
        public enum GestureState { Idle, Possible, Began, Changed, Ended, Cancelled }

        protected readonly List<TouchPoint> touches = new List<TouchPoint>();
        public GestureState State { get; protected set; }

        protected bool active => State == GestureState.Began || State == GestureState.Changed;

        internal void touchBegan(TouchPoint touch)
        {
            touches.Add(touch);
            State = GestureState.Possible;
        }

        internal void touchMoved(TouchPoint touch)
        {
            if (!touches.Contains(touch))
                return;
            State = active ? GestureState.Changed : GestureState.Began;
            transformed(touch);
        }

        internal void touchEnded(TouchPoint touch)
        {
            if (touches.Remove(touch))
                State = active ? GestureState.Ended : GestureState.Idle;
        }

        protected virtual void transformed(TouchPoint touch)
        {
        }

        /// <summary>Stops the gesture and lets go of its touches.</summary>
        public void Cancel(bool cancelTouches, bool returnTouches)
        {
            touches.Clear();
            State = GestureState.Cancelled;
        }
    }

    /// <summary>Moves its object with the touch.</summary>
    public class TransformGesture : Gesture
    {
        protected override void transformed(TouchPoint touch) =>
            transform.position += (Vector3)(touch.Position - touch.PreviousPosition);
    }

    /// <summary>Turns about its object's centre as the touch goes round it.</summary>
    public class PinnedTransformGesture : Gesture
    {
        public event EventHandler<EventArgs> Transformed;
        public float DeltaRotation { get; private set; }
        public Vector3 RotationAxis => Vector3.forward;

        protected override void transformed(TouchPoint touch)
        {
            Vector2 centre = transform.position;
            double from = Angle(touch.Layer.ToWorld(touch.PreviousPosition) - centre);
            double to = Angle(touch.Layer.ToWorld(touch.Position) - centre);
            DeltaRotation = (float)((to - from + 540) % 360 - 180);
            Transformed?.Invoke(this, EventArgs.Empty);
        }

        static double Angle(Vector2 v) => Math.Atan2(v.y, v.x) * 180 / Math.PI;
    }
}

namespace TouchScript.Behaviors.Visualizer
{
    /// <summary>Shows where a touch is; the host prints whether it is shown.</summary>
    public class TouchProxy : MonoBehaviour
    {
        public bool Shown { get; private set; }

        internal void Init(TouchPoint touch)
        {
            Shown = true;
            updateOnce(touch);
        }

        public void Hide() => Shown = false;

        protected virtual void updateOnce(TouchPoint touch)
        {
            transform.localPosition = touch.Position;
        }
    }

    /// <summary>Makes a proxy from its prefab for every touch that begins.</summary>
    public class TouchVisualizer : MonoBehaviour
    {
        public TouchProxy TouchProxy;

        void OnEnable() => TouchManager.TouchBegan += show;
        void OnDisable() => TouchManager.TouchBegan -= show;

        void show(TouchPoint touch)
        {
            var proxy = Instantiate(TouchProxy);
            proxy.transform.SetParent(transform, false);
            proxy.Init(touch);
        }
    }
}
