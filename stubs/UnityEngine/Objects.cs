// Stand-in for the Unity engine (not this project's code): objects, the scene hierarchy and
// components, with the life cycle run by EngineLoop. Only what the game and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Plain reference equality here, so a destroyed object's Equals(null) is false; in Unity
        /// it is true, as with ==.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Just the name here, while Unity's Object.ToString adds the type in brackets after the
        /// name.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, Vector3.zero, Quaternion.identity, false);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, position, rotation, true);
        }

        static Object Instantiate(Object original, Vector3 position, Quaternion rotation, bool place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = source.CloneInto(null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) ((Component)pair.Value).CopyFields(c, map);
            if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
            copy.RunAwake();
            return original is GameObject ? copy : (Object)map[original];
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) EngineLoop.destroyQueue.Add(obj);
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Marks the root of whatever hierarchy the target sits in, while Unity applies
            // DontDestroyOnLoad only to root objects and warns for a child.
            go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>Components of active objects in the scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineLoop.AllObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool isPrefab;
        bool activeSelfValue = true;
        /// <summary>
        /// A plain field: any string is accepted, while Unity throws on setting a tag not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject = this;
            components.Add(t);
            EngineLoop.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>In a loaded scene: not a prefab and not destroyed.</summary>
        internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

        [Obsolete("use activeSelf / SetActive")]
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            if (!inScene || wasActive == activeInHierarchy) return;
            // Deactivation only stops coroutines below; OnDisable is never called here, unlike
            // Unity.
            if (value) RunAwake();
            else
                foreach (GameObject go in Hierarchy())
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
                        EngineLoop.StopRoutines(b, null);
        }

        [Obsolete("use SetActive")]
        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject go in Hierarchy().ToList()) go.SetActive(state);
        }

        /// <summary>This object and all below it, parents first.</summary>
        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject go in child.gameObject.Hierarchy()) yield return go;
        }

        /// <summary>Awake (once) and OnEnable for every active behaviour below, as a scene load or
        /// an activation does.</summary>
        internal void RunAwake()
        {
            if (!inScene || EngineLoop.building) return;
            foreach (GameObject go in Hierarchy())
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                        b.Wake();
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            foreach (GameObject go in Hierarchy())
                if (go.activeInHierarchy && go.GetComponent<T>() is T t) return t;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            return Hierarchy().Where(go => includeInactive || go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && inScene && activeInHierarchy && !EngineLoop.building) b.Wake();
            return c;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = EngineLoop.FindMethod(b.GetType(), methodName);
                if (m == null) continue;
                received = true;
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                EngineLoop.Call(b, m, args);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag no object has gives null here, while Unity throws for a tag not defined in the
            // project.
            return EngineLoop.AllObjects().FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        internal GameObject CloneInto(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, activeSelfValue = activeSelfValue };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            if (parent != null) copy.transform.parent = parent;
            foreach (Component c in components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children) child.gameObject.CloneInto(copy.transform, map);
            return copy;
        }

        internal override void DestroyNow()
        {
            foreach (GameObject go in Hierarchy().ToList())
            {
                foreach (Component c in go.components.ToList()) c.DestroyNow();
                go.destroyed = true;
            }
            transform.parent = null;
            EngineLoop.roots.Remove(this);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

        /// <summary>What Instantiate copies, as Unity serializes it: the public fields, with
        /// references into the copied hierarchy pointed at their copies.</summary>
        internal void CopyFields(Component source, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(source);
                    // Values that are not copied objects are shared with the source here, arrays
                    // and lists included; Unity serializes them, so a clone gets its own arrays
                    // and lists.
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    f.SetValue(this, v);
                }
        }

        internal override void DestroyNow()
        {
            // Neither OnDisable nor OnDestroy is called here, unlike Unity, where destroying an
            // active behaviour calls them.
            destroyed = true;
            if (this is MonoBehaviour b) EngineLoop.StopRoutines(b, null);
            if (!(this is Transform)) gameObject.components.Remove(this);
        }
    }

    public class Transform : Component
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentValue; }
            set
            {
                if (parentValue != null) parentValue.children.Remove(this);
                else EngineLoop.roots.Remove(gameObject);
                parentValue = value;
                if (value != null) value.children.Add(this);
                else if (!gameObject.destroyed) EngineLoop.roots.Add(gameObject);
            }
        }

        public Transform root { get { return parentValue == null ? this : parentValue.root; } }

        public Vector3 position
        {
            // Only adds the parent's position: parent rotation and scale are ignored here, though
            // Unity's Transform applies them.
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public Quaternion rotation
        {
            // Euler angles are simply added here, while Unity composes parent and child rotations
            // as quaternions, which in general gives a different result.
            get { return parentValue == null ? localRotation : Quaternion.Euler(parentValue.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = parentValue == null ? value : Quaternion.Euler(value.eulerAngles - parentValue.rotation.eulerAngles); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public Vector3 forward
        {
            get
            {
                Vector3 e = eulerAngles * (Mathf.PI / 180f);
                return new Vector3(Mathf.Sin(e.y) * Mathf.Cos(e.x), -Mathf.Sin(e.x), Mathf.Cos(e.y) * Mathf.Cos(e.x));
            }
        }

        /// <summary>Finds a child by a path of names, inactive children included.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls neither OnEnable nor OnDisable here, as Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
