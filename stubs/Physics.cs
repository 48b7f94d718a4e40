// Stands in for Unity: camera, sprites, 2D colliders and their contacts, animators and gizmos.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera: orthographicSize world units from the centre to the top of the screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => FindObjectOfType<Camera>();

        float unit => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 point) => new Vector3(
            transform.position.x + (point.x - Screen.width / 2f) * unit,
            transform.position.y + (point.y - Screen.height / 2f) * unit,
            transform.position.z + point.z);

        public Vector3 WorldToScreenPoint(Vector3 point) => new Vector3(
            Screen.width / 2f + (point.x - transform.position.x) / unit,
            Screen.height / 2f + (point.y - transform.position.y) / unit,
            point.z - transform.position.z);
    }

    /// <summary>A blank, named placeholder with a size in world units.</summary>
    public class Sprite : Object
    {
        public Vector2 size;
        public Sprite(string name, float width = 1, float height = 1) { this.name = name; size = new Vector2(width, height); }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Bounds bounds => transform.Box(sprite == null ? Vector2.zero : sprite.size);
    }

    /// <summary>A box of the given size (times the object's scale) around the object's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;
        public bool isTrigger;
        public Bounds bounds => transform.Box(size);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider == null ? null : collider.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> touching = new HashSet<(int, int)>();

        /// <summary>Only the point test the game makes (a zero direction): the topmost collider there whose layer is in the mask.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
            new RaycastHit2D { collider = ColliderAt(origin, layerMask) };

        /// <summary>Topmost: nearest the camera (lowest z), then the newest.</summary>
        internal static Collider2D ColliderAt(Vector2 point, int layerMask) =>
            Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.Contains(point))
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.gameObject.id).FirstOrDefault();

        static List<Collider2D> Colliders() =>
            Engine.world.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        /// <summary>Two colliders that begin to overlap: OnTriggerEnter2D where either is a trigger, else OnCollisionEnter2D, to both.</summary>
        internal static void Contacts()
        {
            List<Collider2D> colliders = Colliders();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
                    var pair = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a, "OnTriggerEnter2D", b);
                        Send(b, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a, "OnCollisionEnter2D", new Collision2D { collider = b });
                        Send(b, "OnCollisionEnter2D", new Collision2D { collider = a });
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider2D to, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, message, argument);
        }
    }

    /// <summary>Bool parameters; the host may name an animation event that is sent when a parameter turns true.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, string> events = new Dictionary<string, string>();

        public void AddEvent(string parameter, string methodName) => events[parameter] = methodName;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was && events.TryGetValue(name, out string method)) gameObject.SendMessage(method);
        }
    }

    /// <summary>Editor drawing: there is no renderer, so nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
