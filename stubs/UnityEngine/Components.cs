// Stand-in for Unity's engine (UnityEngine): the built-in components and assets the scripts use.
// Nothing is drawn; what would be seen is kept in fields for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        /// <summary>For an orthographic camera: (0,0) is the bottom left of the screen, (1,1) the top right.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            // Every camera is treated as orthographic and unrotated here, unlike Unity.
            float aspect = (float)Screen.width / Screen.height;
            var p = transform.position;
            return new Vector3(p.x + (position.x * 2 - 1) * orthographicSize * aspect,
                p.y + (position.y * 2 - 1) * orthographicSize, p.z + position.z);
        }
    }

    public class Light : Component
    {
        public float range = 10f;
        public float intensity = 1f;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a shader here, whereas Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader?.name;
        }

        public Material(Material source) : this(source.shader)
        {
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public int sortingOrder;
        bool ownMaterial;

        /// <summary>On first use, gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial && sharedMaterial != null)
                    sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                ownMaterial = true;
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownMaterial = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];
        public GradientAlphaKey[] alphaKeys = new GradientAlphaKey[0];

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public float widthMultiplier = 1f, startWidth = 1f, endWidth = 1f;
        public int numCapVertices, numCornerVertices;
        public Gradient colorGradient = new Gradient();

        public int positionCount
        {
            get => points.Count;
            set
            {
                while (points.Count > value)
                    points.RemoveAt(points.Count - 1);
                while (points.Count < value)
                    points.Add(Vector3.zero);
            }
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        public void Play() => Debug.Log("Particles play at " + transform.position + " in " + (Color32)startColor);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log("Audio plays " + clip?.name);
    }

    public class Sprite : Object
    {
    }

    /// <summary>A box the size of its object's world scale, centred on the object.</summary>
    public class Collider2D : Component
    {
        public bool isTrigger;

        /// <summary>
        /// Sized by scale alone and never rotated, whereas Unity's box colliders turn with their
        /// object.
        /// </summary>
        internal Vector2 size => new Vector2(System.Math.Abs(transform.lossyScale.x), System.Math.Abs(transform.lossyScale.y));

        public bool OverlapPoint(Vector2 point)
        {
            var p = transform.position;
            return System.Math.Abs(point.x - p.x) < size.x / 2 && System.Math.Abs(point.y - p.y) < size.y / 2;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
