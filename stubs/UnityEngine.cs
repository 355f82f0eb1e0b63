// Stand-in for the Unity engine (UnityEngine namespace): only the members the game's scripts call,
// plus Engine, the plain player loop that a host (example/, tests/) drives frame by frame.
// Not Unity: no rendering, physics or editor; objects, components, lifecycle, time, coroutines,
// scenes, input and PlayerPrefs (in memory) work as the scripts expect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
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
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && this == null); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Clones copy every instance field, private and unserialized ones too, unlike Unity, which
        /// copies only serialized fields; the rotation argument is ignored here, while Unity
        /// applies it.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = Engine.CloneTree(original, null, map);
            Engine.CopyFields(map);
            clone.transform.position = position;
            Engine.WakeTree(clone);
            return clone;
        }
        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t)
        {
            // Only GameObjects are destroyed here; a Component or asset passed in is left as it
            // is, whereas Unity removes it.
            if (obj is GameObject go) Engine.QueueDestroy(go, t);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            // A child's root is kept here; Unity keeps only root objects, or components on them,
            // this way.
            if (target is GameObject go) go.transform.root.gameObject.keepOnLoad = true;
            else if (target is Component c) c.transform.root.gameObject.keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        public readonly Transform transform;
        public string tag = "Untagged";
        internal bool selfActive = true, keepOnLoad;
        internal float destroyAt = -1;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives most objects a plain
            // Transform, so a GetComponent<RectTransform>() that finds one here may find none in
            // Unity.
            transform = new RectTransform();
            transform.owner = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }
        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            if (!Engine.building && activeInHierarchy) Engine.Wake(c);
            return c;
        }
        public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default(T); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy) { T own = GetComponent<T>(); if (own != null) return own; }
            foreach (var child in transform.children) { T t = child.gameObject.GetComponentInChildren<T>(); if (t != null) return t; }
            return default(T);
        }
        public static GameObject FindWithTag(string tag)
        {
            // A tag that was never defined gives null here, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => !o.destroyed && o.tag == tag && o.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get { return parentTransform; } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        public Vector3 position
        {
            // World position is the parents' positions summed; parent rotation and scale are
            // ignored here, while Unity applies them.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        /// <summary>
        /// Same as the local angles here; Unity's eulerAngles are the world rotation, which differs
        /// under a rotated parent.
        /// </summary>
        public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays) position = world;
            if (was != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !was);
        }
        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
        }
        /// <summary>
        /// Matches direct children by exact name only; Unity's Transform.Find also takes a path
        /// such as a/b.
        /// </summary>
        public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal int resumeFrame;
        internal Coroutine waitingFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Engine.Step(co);
            return co;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }
        public void StopAllCoroutines()
        {
            foreach (var co in coroutines) co.done = true;
            coroutines.Clear();
        }
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.PendingInvoke { owner = this, method = methodName, at = Time.time + time });
        }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.owner == this && i.method == methodName); }
    }

    /// <summary>
    /// The player loop a host drives: scene builders by index, frames of a given length, key
    /// presses, and the output where logs, URLs, ads and billing calls are written.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Animation> animations = new List<Animation>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysPending = new HashSet<KeyCode>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static int frameCount;
        static int pendingScene = -1;

        internal class PendingInvoke { public MonoBehaviour owner; public string method; public float at; }

        public static TextWriter Output = Console.Out;
        public static int loadedScene = -1;
        public static void Log(string line) { Output.WriteLine(line); }

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }
        internal static void RequestScene(int index) { pendingScene = index; }

        /// <summary>Destroys the current scene's objects (not those kept on load) and builds scene index.</summary>
        public static void LoadScene(int index)
        {
            pendingScene = -1;
            foreach (var go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            LeanTween.tweens.RemoveAll(t => t.target.destroyed);
            int first = objects.Count;
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            loadedScene = index;
            foreach (var go in objects.Skip(first).ToList())
                if (go.transform.parent == null) WakeTree(go);
        }

        /// <summary>Destroys everything, empties PlayerPrefs and resets time: a fresh start.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); invokes.Clear(); animations.Clear();
            LeanTween.tweens.Clear();
            keysDown.Clear(); keysPending.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0;
            pendingScene = -1; loadedScene = -1; frameCount = 0;
        }

        public static void PressKey(KeyCode key) { keysPending.Add(key); }

        public static void Run(float seconds, float frameLength = 1f / 30)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frameLength));
            for (int i = 0; i < frames; i++) Frame(frameLength);
        }

        public static void Frame(float length)
        {
            if (pendingScene >= 0) LoadScene(pendingScene);
            frameCount++;
            Time.deltaTime = length * Time.timeScale;
            Time.time += Time.deltaTime;
            keysDown.Clear(); keysDown.UnionWith(keysPending); keysPending.Clear();
            foreach (var mb in behaviours.ToList())
                if (Live(mb) && mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in behaviours.ToList())
                if (Live(mb) && mb.started) Call(mb, "Update");
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method);
            }
            foreach (var mb in behaviours.ToList())
                foreach (var co in mb.coroutines.ToList())
                    if (!co.done && !mb.destroyed && Due(co)) Step(co);
            foreach (var anim in animations.ToList()) anim.Advance(Time.deltaTime);
            LeanTween.Update(Time.deltaTime);
            foreach (var go in objects.Where(o => o.destroyAt >= 0 && o.destroyAt <= Time.time).ToList()) DestroyNow(go);
            keysDown.Clear();
            if (pendingScene >= 0) LoadScene(pendingScene);
        }

        /// <summary>The active object of that name if there is one, else any.</summary>
        public static GameObject Find(string name)
        {
            var named = objects.Where(o => !o.destroyed && o.name == name).ToList();
            return named.FirstOrDefault(o => o.activeInHierarchy) ?? named.FirstOrDefault();
        }
        public static IEnumerable<KeyValuePair<string, object>> Prefs() { return PlayerPrefs.values.OrderBy(p => p.Key); }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && mb.gameObject.destroyAt < 0; }
        static bool Due(Coroutine co)
        {
            if (co.waitingFor != null) return co.waitingFor.done;
            return frameCount >= co.resumeFrame && Time.time >= co.resumeAt - 1e-4f;
        }

        internal static void Step(Coroutine co)
        {
            co.waitingFor = null;
            bool more = co.routine.MoveNext();
            if (!more) { co.done = true; co.owner.coroutines.Remove(co); return; }
            object current = co.routine.Current;
            co.resumeFrame = frameCount + 1;
            co.resumeAt = 0;
            // Only WaitForSeconds and Coroutine are understood here; anything else yielded, null
            // or an IEnumerator, waits one frame, while Unity runs a yielded IEnumerator as a
            // nested coroutine.
            if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
            else if (current is Coroutine c) co.waitingFor = c;
        }

        internal static object Call(MonoBehaviour mb, string method)
        {
            var key = (mb.GetType(), method);
            if (!methodCache.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = mb.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methodCache[key] = m;
            }
            if (m == null) return null;
            object result;
            try { result = m.Invoke(mb, null); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
            return result;
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
            }
        }
        internal static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Wake(c);
            foreach (var child in go.transform.children.ToList()) WakeTree(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (building) return;
            if (nowActive) { WakeTree(go); return; }
            foreach (var t in Subtree(go.transform))
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>())
                {
                    if (!t.gameObject.selfActive && t != go.transform) continue;
                    mb.StopAllCoroutines();
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
        }

        static IEnumerable<Transform> Subtree(Transform t)
        {
            yield return t;
            foreach (var child in t.children.ToList())
                foreach (var d in Subtree(child)) yield return d;
        }

        internal static void QueueDestroy(GameObject go, float delay)
        {
            float at = Time.time + delay;
            if (go.destroyAt < 0 || at < go.destroyAt) go.destroyAt = at;
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var t in Subtree(go.transform).Reverse())
            {
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>())
                {
                    if (mb.awoken && mb.enabled && t.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    if (mb.awoken) Call(mb, "OnDestroy");
                    mb.StopAllCoroutines();
                }
                foreach (var c in t.gameObject.components) { c.destroyed = true; if (c is MonoBehaviour mb) behaviours.Remove(mb); }
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
                animations.RemoveAll(a => a.gameObject == null);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        internal static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            clone.selfActive = original.selfActive;
            map[original] = clone;
            map[original.transform] = clone.transform;
            if (parent != null) { clone.transform.parentTransform = parent; parent.children.Add(clone.transform); }
            foreach (var c in original.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.owner = clone;
                clone.components.Add(copy);
                if (copy is MonoBehaviour mb) behaviours.Add(mb);
                map[c] = copy;
            }
            foreach (var child in original.transform.children) CloneTree(child.gameObject, clone.transform, map);
            return clone;
        }

        /// <summary>Copies every field value of the originals into their clones, pointing references inside the copied tree at the copies.</summary>
        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map)
            {
                if (pair.Key is GameObject) continue;
                for (Type t = pair.Key.GetType(); t != typeof(Object) && t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.Name == "owner" || f.Name == "parentTransform" || f.Name == "children" || f.Name == "coroutines" || f.Name == "awoken" || f.Name == "started" || f.Name == "destroyed") continue;
                        object v = f.GetValue(pair.Key);
                        if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                        else if (v is Array arr && arr.GetType().GetElementType().IsSubclassOf(typeof(Object)))
                        {
                            var copy = (Array)arr.Clone();
                            for (int i = 0; i < copy.Length; i++)
                                if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
                            v = copy;
                        }
                        f.SetValue(pair.Value, v);
                    }
            }
        }

        internal static void SendMessage(GameObject go, string method)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Call(mb, method);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Only these two keys exist here; Unity's KeyCode covers the whole keyboard and other devices,
    /// with other numeric values.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { Engine.RequestScene(index); }
        public static void OpenURL(string url) { Engine.Log("[open url] " + url); }
        /// <summary>
        /// Only logs; a built Unity player closes here.
        /// </summary>
        public static void Quit() { Engine.Log("[quit]"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log("[log] " + message); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Values live only in memory for this process and Save does nothing, unlike Unity, which
        /// keeps them on disk between runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public static class Resources
    {
        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>
        /// Files are looked up by extension in a Resources folder beside the program; a Sprite
        /// returned carries only its name, no image.
        /// </summary>
        public static Object Load(string path)
        {
            foreach (var ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(Folder, path + ext);
                if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            return Load<Sprite>(path) ?? (Object)Load<AudioClip>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite) && File.Exists(Path.Combine(Folder, path + ".png")))
                return (T)(Object)new Sprite(path);
            string wav = Path.Combine(Folder, path + ".wav");
            if (typeof(T) == typeof(AudioClip) && File.Exists(wav))
            {
                // RIFF/WAVE header: byte rate at offset 28, data size at offset 40.
                byte[] bytes = File.ReadAllBytes(wav);
                float length = (float)BitConverter.ToInt32(bytes, 40) / BitConverter.ToInt32(bytes, 28);
                return (T)(Object)new AudioClip { name = path, length = length };
            }
            if (typeof(T) == typeof(TextAsset)) return Load(path) as T;
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Stored but never applied: nothing is heard here.
        /// </summary>
        public float volume = 1;
        public bool loop;
        float playingUntil = -1;
        /// <summary>The clip this source last started, for a host to show.</summary>
        public AudioClip lastPlayed { get; private set; }
        public bool isPlaying { get { return playingUntil >= 0 && (loop || Time.time < playingUntil); } }
        public void Play()
        {
            if (clip == null) return;
            lastPlayed = clip;
            playingUntil = Time.time + clip.length;
        }
        /// <summary>
        /// volumeScale is ignored here; Unity multiplies it with the source's volume.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (oneShot == null) return;
            lastPlayed = oneShot;
            playingUntil = Math.Max(playingUntil, Time.time + oneShot.length);
        }
        public void Stop() { playingUntil = -1; }
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
    }
    public class AnimationClip : Object
    {
        public float length = 1;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        float playTime;
        bool playing;
        public bool isPlaying { get { return playing; } }
        public bool Play()
        {
            playing = true;
            playTime = 0;
            if (!Engine.animations.Contains(this)) Engine.animations.Add(this);
            return true;
        }
        public void Stop() { playing = false; Engine.animations.Remove(this); }
        internal void Advance(float dt)
        {
            if (!playing || !gameObject.activeInHierarchy) return;
            float before = playTime;
            playTime += dt;
            float length = clip == null ? 1 : clip.length;
            if (clip != null)
                foreach (var evt in clip.events.ToList())
                    if (evt.time > before - 1e-5f && evt.time <= playTime + 1e-5f && !(before == 0 && evt.time == 0 && dt == 0))
                        Engine.SendMessage(gameObject, evt.functionName);
            // The clip runs once and then stops whatever its wrap mode; Unity's Animation can loop
            // a clip.
            if (playTime >= length) Stop();
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        /// <summary>
        /// Integers are only stored; no states or transitions run here, unlike Unity's Animator.
        /// </summary>
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
    }

    public class ParticleSystem : Component
    {
        internal bool emitting = true;
        public float playbackSpeed = 1;
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled
            {
                get { return system != null && system.emitting; }
                set { if (system != null) system.emitting = value; }
            }
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Mathf
    {
        public static bool Approximately(float a, float b)
        {
            return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
        }
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToList()) l(); }
    }
}
