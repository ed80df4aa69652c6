// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: Object, Component, Behaviour,
// MonoBehaviour and GameObject, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Gives the bare name, unlike Unity, which appends the type in parentheses;
        /// GUI.DrawTexture notes a texture by this text.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if ((object)obj != null) Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Engine.now + t)); }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Engine.now + time }); }
        /// <summary>
        /// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine that can be
        /// stopped or yielded on.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Send(this, methodName)); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        /// <summary>A new object joins the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        internal bool live { get { return !destroyed && active && ((object)transform.parent == null || transform.parent.gameObject.live); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
        internal Component Add(Component component) { component.owner = this; components.Add(component); return component; }
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components) if (c is T found && !c.destroyed) return found;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = live ? GetComponent<T>() : null;
            foreach (Transform child in transform.children) if ((object)found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject Find(string name) { return Engine.objects.Find(go => go.live && go.name == name); }
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws; the tag is
        /// compared as a plain string.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(go => go.live && go.tag == tag); }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI { }
