// A plain stand-in for the Unity engine's 2D colliders and orthographic camera, written from the
// game's calls, not from Unity's code: there is no physics, only boxes that a point falls in.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Bounds bounds => new Bounds { center = transform.position };
    }

    /// <summary>
    /// A box of size centred on its object.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(Vector2 point) =>
            Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider.transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only the point itself is tested (the game casts with a zero direction): the enabled
        /// collider of an active object that holds it, the nearest to the camera where several do.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>())
                .Where(c => c.enabled && c.Holds(origin)).OrderBy(c => c.transform.position.z).FirstOrDefault()
        };
    }

    /// <summary>
    /// Orthographic, on a fixed screen, with its x and y at the screen's centre.
    /// </summary>
    public class Camera : Behaviour
    {
        internal const float Width = 800, Height = 600, PixelsPerUnit = 50;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Width / 2, (p.y - c.y) * PixelsPerUnit + Height / 2, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - Width / 2) / PixelsPerUnit + c.x, (p.y - Height / 2) / PixelsPerUnit + c.y, p.z + c.z);
        }
    }
}
