// A plain stand-in for the Unity engine's objects, written from the game's calls, not from
// Unity's code: GameObjects, their components and transforms, all in the one scene of Host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Copies a GameObject with its components and their field values (arrays and assets are
        /// shared), with no parent and the original's own active flag.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var from = (GameObject)original;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag, active = from.active };
            copy.transform.position = from.transform.position;
            foreach (var component in from.components.Skip(1))
                copy.components.Add(component.CopyTo(copy));
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Host.doomed.Add(obj);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Collider2D collider2D => GetComponent<Collider2D>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the named IEnumerator method at once up to its first yield.
        /// </summary>
        public void StartCoroutine(string methodName) =>
            Host.Step(new Host.Routine { owner = this, body = (System.Collections.IEnumerator)Host.Invoke(this, methodName) });
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating stops the coroutines of every behaviour that is no longer active.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (!value) Host.routines.RemoveAll(routine => !routine.owner.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
    }

    /// <summary>
    /// Position only: no rotation or scale. position is the world position.
    /// </summary>
    public class Transform : Component
    {
        private Vector3 local;
        private Transform up;

        public Vector3 position
        {
            get => up == null ? local : up.position + local;
            set => local = up == null ? value : value - up.position;
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get => up;
            set { var world = position; up = value; position = world; }
        }
    }
}
