// Stand-in for the Unity engine's value types and built-in components (UnityEngine): they hold their
// values for the game's scripts and the player's `show`. No rendering, no physics, no real audio.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    /// <summary>A blank placeholder image: only its name and a 1 x 1 size.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
        public Bounds bounds { get { return new Bounds { size = new Vector3(1, 1, 1) }; } }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Any Camera counts here, while Unity's Camera.main is the first enabled camera tagged
        /// MainCamera and is null when none has that tag.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set, for a reader: nothing is animated.</summary>
        public string trigger;
        public void SetTrigger(string name) { trigger = name; }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (!AudioListener.pause) Debug.Log("sound: " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector3 size = new Vector3(1, 1);

        /// <summary>
        /// Boxes are compared axis-aligned from their positions and local scale only, so rotation
        /// and a parent's scale are ignored, unlike Unity's 2D physics.
        /// </summary>
        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < halfWidth + other.halfWidth && Math.Abs(a.y - b.y) < halfHeight + other.halfHeight;
        }

        float halfWidth { get { return size.x * transform.localScale.x / 2; } }
        float halfHeight { get { return size.y * transform.localScale.y / 2; } }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class GridLayoutGroup : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            event Action listeners = delegate { };
            public void AddListener(Action call) { listeners += call; }
            public void Invoke() { listeners(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override Component Copy(GameObject owner)
        {
            Button copy = (Button)base.Copy(owner);
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are loaded through Application.LoadLevel; the namespace is named by the scripts.</summary>
    public static class SceneManager
    {
    }
}
