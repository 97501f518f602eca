// Stand-in for the Unity engine's built-in components and assets (SpriteRenderer, Sprite, Animator,
// AudioSource, Camera, Collider2D, Rigidbody2D, Physics2D): only the members the game calls. Nothing
// is drawn or heard; a played sound is written to Host.Sounds. Physics is not simulated beyond
// moving a Rigidbody2D by its velocity each fixed step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        [NonSerialized] private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        [NonSerialized] public bool isPlaying;

        public void Play()
        {
            isPlaying = !ReferenceEquals(clip, null);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip shot)
        {
            if (!mute)
                Host.Sounds.Add(name + ":" + shot.name);
        }
    }

    // An orthographic camera on a screen of 960 x 540 pixels; the bottom left pixel is (0, 0).
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public const float pixelWidth = 960f;
        public const float pixelHeight = 540f;

        // The newest enabled camera of an active object.
        public static Camera main
        {
            get
            {
                Camera found = null;
                foreach (Camera camera in Host.Live<Camera>())
                {
                    if (camera.enabled && camera.gameObject.activeInHierarchy)
                        found = camera;
                }
                return found;
            }
        }

        private float UnitsPerPixel
        {
            get { return orthographicSize / (pixelHeight / 2f); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (screen.x - pixelWidth / 2f) * UnitsPerPixel,
                               eye.y + (screen.y - pixelHeight / 2f) * UnitsPerPixel,
                               eye.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 eye = transform.position;
            return new Vector3((world.x - eye.x) / UnitsPerPixel + pixelWidth / 2f,
                               (world.y - eye.y) / UnitsPerPixel + pixelHeight / 2f,
                               world.z - eye.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 center = transform.position;
            float halfWidth = Math.Abs(size.x * scale.x) / 2f;
            float halfHeight = Math.Abs(size.y * scale.y) / 2f;
            float centerX = center.x + offset.x * scale.x;
            float centerY = center.y + offset.y * scale.y;
            return Math.Abs(point.x - centerX) <= halfWidth && Math.Abs(point.y - centerY) <= halfHeight;
        }
    }

    // Moved by its velocity each fixed step; gravityScale is kept but no gravity is simulated.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
    }

    public static class Physics2D
    {
        // Of the colliders at the point, the one with the lowest z; the newest wins a tie.
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D[] all = OverlapPointAll(point);
            return all.Length == 0 ? null : all[0];
        }

        // The colliders at the point, lowest z first (the newest first among equals).
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D collider in Host.Live<Collider2D>())
            {
                if (collider.enabled && collider.gameObject.activeInHierarchy && collider.OverlapPoint(point))
                    found.Insert(0, collider);
            }
            return found.OrderBy(collider => collider.transform.position.z).ToArray();
        }
    }
}
