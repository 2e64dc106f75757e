// Stand-in for the game engine (namespace UnityEngine): the scene list, components and their messages,
// coroutines and invokes, time, a transform hierarchy, a box raycast, PlayerPrefs in memory, Resources
// read beside the build, and the plain types the scripts call. Nothing is rendered, played or read
// from input. EngineHost is its own: it loads a scene the way the engine does and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Only a null reference is false here. Unity also treats a destroyed object as false, but
		/// after Destroy in this stub the reference still tests true.
		/// </summary>
		public static implicit operator bool(Object o){ return (object)o!=null; }
		/// <summary>
		/// This removes the object at once and sends no OnDestroy, whereas Unity destroys at the
		/// end of the frame and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object o){
			Component c=o as Component;
			if(c!=null){ c.gameObject.components.Remove(c); return; }
			GameObject g=(GameObject)o;
			g.transform.SetParent(null,true);
			GameObject.scene.RemoveAll(x=>x.transform.root==g.transform);
		}
		/// <summary>
		/// Passing a component throws on the cast here, whereas Unity accepts a component and keeps
		/// its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o){ ((GameObject)o).kept=true; }
		public static T Instantiate<T>(T original) where T : Object {
			Component c=original as Component;
			GameObject copy=(c ? c.gameObject : original as GameObject).Clone();
			copy.name+="(Clone)";
			EngineHost.Wake(copy);
			// Fields are copied shallowly, so a copy's references to the original's own objects
			// still point at the original, where Unity redirects them to the copy.
			return c ? (T)(Object)copy.components[c.gameObject.components.IndexOf(c)] : (T)(Object)copy;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// Awake runs before the position and rotation are set, unlike Unity, which places the
			// copy first.
			T copy=Instantiate(original);
			Component c=copy as Component;
			Transform t=c ? c.transform : (copy as GameObject).transform;
			t.position=position;
			t.rotation=rotation;
			return copy;
		}
		public static Object FindObjectOfType(Type type){
			return GameObject.scene.Where(g=>g.activeInHierarchy).SelectMany(g=>g.components).FirstOrDefault(type.IsInstanceOfType);
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene=new List<GameObject>();
		internal List<Component> components=new List<Component>();
		internal bool kept;
		public string tag="Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name, params Type[] types){
			this.name=name;
			activeSelf=true;
			transform=types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject=this;
			components.Add(transform);
			scene.Add(this);
			foreach(Type t in types.Where(t=>t!=typeof(RectTransform))) AddComponent(t);
		}
		/// <summary>
		/// Deactivating an object sends no OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value){
			if(activeSelf==value) return;
			activeSelf=value;
			if(value) EngineHost.Wake(this);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type){
			Component c=(Component)Activator.CreateInstance(type);
			c.gameObject=this;
			components.Add(c);
			if(activeInHierarchy && scene.Contains(this)) EngineHost.Wake(c);
			return c;
		}
		public T GetComponent<T>(){ return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name){ return scene.FirstOrDefault(g=>g.name==name && g.activeInHierarchy); }

		internal GameObject Clone(){
			GameObject copy=new GameObject(name);
			copy.activeSelf=activeSelf;
			copy.tag=tag;
			copy.components=components.Select(c=>c.Copy(copy)).ToList();
			copy.transform=(Transform)copy.components[0];
			foreach(Transform child in transform.children) child.gameObject.Clone().transform.SetParent(copy.transform,false);
			return copy;
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name=value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(){ return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// This includes components on inactive children, which Unity's parameterless call skips.
		/// </summary>
		public T[] GetComponentsInChildren<T>(){
			return new[]{transform}.Concat(transform.children.SelectMany(t=>t.GetComponentsInChildren<Transform>()))
				.SelectMany(t=>t.gameObject.components.OfType<T>()).ToArray();
		}
		internal Component Copy(GameObject owner){
			Component c=(Component)MemberwiseClone();
			c.gameObject=owner;
			c.awoken=c.started=false;
			Transform t=c as Transform;
			if(t!=null){ t.children=new List<Transform>(); t.parent=null; }
			return c;
		}
	}

	public class Behaviour : Component { public bool enabled=true; }

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Any yielded value other than WaitForSeconds, a nested coroutine included, waits at most
		/// a frame, whereas Unity waits for the nested coroutine to finish; a routine started from
		/// Update also resumes later in that same frame. No Coroutine handle is returned.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){ EngineHost.Start(this,routine,null,0); }
		public void Invoke(string methodName, float time){ EngineHost.Start(this,null,methodName,time); }
		public void CancelInvoke(string methodName){ EngineHost.routines.RemoveAll(r=>r.owner==this && r.method==methodName); }
	}

	public static class EngineHost {
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public string method; public float due; }
		internal static List<Routine> routines=new List<Routine>();
		static bool building;

		/// <summary>Drops what DontDestroyOnLoad did not keep, sets the level, lets build make the
		/// scene's objects and fields, then wakes them (Awake, OnEnable).</summary>
		public static void LoadScene(int index, Action build){
			GameObject.scene.RemoveAll(g=>!g.transform.root.gameObject.kept);
			routines.RemoveAll(r=>!GameObject.scene.Contains(r.owner.gameObject));
			Application.loadedLevel=index;
			int first=GameObject.scene.Count;
			building=true;
			build();
			building=false;
			foreach(GameObject g in GameObject.scene.Skip(first).Where(g=>g.transform.parent==null && g.activeSelf).ToList()) Wake(g);
		}
		/// <summary>Takes a built object out of the scene, to be used as a prefab.</summary>
		public static GameObject Prefab(GameObject g){ GameObject.scene.Remove(g); return g; }

		/// <summary>
		/// FixedUpdate and LateUpdate are never sent, though Unity calls both.
		/// </summary>
		public static void Frame(float seconds=1/30f){
			Time.deltaTime=seconds*Time.timeScale;
			Time.time+=Time.deltaTime;
			MonoBehaviour[] live=Live();
			foreach(MonoBehaviour m in live.Where(m=>!m.started)) if(Alive(m)){ m.started=true; Send(m,"Start"); }
			foreach(MonoBehaviour m in live) if(Alive(m)) Send(m,"Update");
			foreach(Routine r in routines.ToArray()){
				if(!routines.Contains(r) || Time.time<r.due) continue;
				if(r.method!=null){ routines.Remove(r); Send(r.owner,r.method); }
				else if(!Step(r)) routines.Remove(r);
			}
			LeanTween.Tick();
			GUI.drawn.Clear();
			foreach(MonoBehaviour m in Live().Where(Alive)) Send(m,"OnGUI");
		}
		public static void Run(float seconds){ for(float t=0;t<seconds;t+=1/30f) Frame(); }

		internal static void Start(MonoBehaviour owner, IEnumerator steps, string method, float delay){
			Routine r=new Routine{ owner=owner, steps=steps, method=method, due=Time.time+delay };
			if(steps==null || Step(r)) routines.Add(r);
		}
		static bool Step(Routine r){
			if(!r.steps.MoveNext()) return false;
			WaitForSeconds wait=r.steps.Current as WaitForSeconds;
			r.due=Time.time+(wait!=null ? wait.seconds : 0);
			return true;
		}
		static MonoBehaviour[] Live(){
			return GameObject.scene.Where(g=>g.activeInHierarchy).SelectMany(g=>g.components.OfType<MonoBehaviour>()).ToArray();
		}
		static bool Alive(MonoBehaviour m){
			return m.enabled && m.gameObject.activeInHierarchy && m.gameObject.components.Contains(m) && GameObject.scene.Contains(m.gameObject);
		}
		internal static void Wake(GameObject g){
			if(building || !g.activeInHierarchy || !GameObject.scene.Contains(g)) return;
			foreach(Component c in g.components.ToArray()) Wake(c);
			foreach(Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}
		/// <summary>
		/// OnEnable goes to disabled behaviours too, whereas Unity sends it only to enabled ones.
		/// </summary>
		internal static void Wake(Component c){
			if(building || !(c is MonoBehaviour)) return;
			if(!c.awoken){ c.awoken=true; Send(c,"Awake"); }
			Send(c,"OnEnable");
		}
		static void Send(Component c, string method){
			MethodInfo m=c.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic,null,Type.EmptyTypes,null);
			if(m!=null) m.Invoke(c,BindingFlags.DoNotWrapExceptions,null,null,null);
		}
	}

	public class Transform : Component {
		internal List<Transform> children=new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation=Quaternion.identity;
		public Vector3 localScale=Vector3.one;
		public Transform parent { get; internal set; }
		public Transform root { get { return parent==null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Vector3 forward { get { return rotation*Vector3.forward; } }
		public Vector3 position {
			// Parent scale is ignored, unlike Unity, where a scaled parent stretches its
			// children's offsets.
			get { return parent==null ? localPosition : parent.position+parent.rotation*localPosition; }
			set { localPosition=parent==null ? value : Quaternion.Inverse(parent.rotation)*(value-parent.position); }
		}
		public Quaternion rotation {
			get { return parent==null ? localRotation : parent.rotation*localRotation; }
			set { localRotation=parent==null ? value : Quaternion.Inverse(parent.rotation)*value; }
		}
		public Transform GetChild(int index){ return children[index]; }
		public void SetParent(Transform newParent, bool worldPositionStays){
			Vector3 p=position;
			Quaternion r=rotation;
			if(parent!=null) parent.children.Remove(this);
			parent=newParent;
			if(parent!=null) parent.children.Add(this);
			if(worldPositionStays){ position=p; rotation=r; }
		}
		public void LookAt(Vector3 worldPosition){
			Vector3 d=worldPosition-position;
			if(d.magnitude>0) rotation=Quaternion.LookRotation(d);
		}
		public void LookAt(Transform target){ LookAt(target.position); }
		public void Rotate(float xAngle, float yAngle, float zAngle){ localRotation=localRotation*Quaternion.Euler(xAngle,yAngle,zAngle); }
	}

	public class RectTransform : Transform { public Vector3 anchoredPosition3D; }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x=x; this.y=y; this.z=z; }
		public static Vector3 one { get { return new Vector3(1,1,1); } }
		public static Vector3 up { get { return new Vector3(0,1,0); } }
		public static Vector3 right { get { return new Vector3(1,0,0); } }
		public static Vector3 forward { get { return new Vector3(0,0,1); } }
		public float this[int i] { get { return i==0 ? x : i==1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this,this)); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static Vector3 operator -(Vector3 a){ return new Vector3(-a.x,-a.y,-a.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static float Dot(Vector3 a, Vector3 b){ return a.x*b.x+a.y*b.y+a.z*b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b){ return new Vector3(a.y*b.z-a.z*b.y,a.z*b.x-a.x*b.z,a.x*b.y-a.y*b.x); }
		public static float Distance(Vector3 a, Vector3 b){ return (a-b).magnitude; }
		public static Vector3 Min(Vector3 a, Vector3 b){ return new Vector3(Math.Min(a.x,b.x),Math.Min(a.y,b.y),Math.Min(a.z,b.z)); }
		public static Vector3 Max(Vector3 a, Vector3 b){ return new Vector3(Math.Max(a.x,b.x),Math.Max(a.y,b.y),Math.Max(a.z,b.z)); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
			float d=Distance(current,target);
			return d<=maxDistanceDelta ? target : current+(target-current)*(maxDistanceDelta/d);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x=x; this.y=y; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w){ this.x=x; this.y=y; this.z=z; this.w=w; }
		public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }
		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y, a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
				a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w, a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u=new Vector3(q.x,q.y,q.z), t=Vector3.Cross(u,v)*2;
			return v+t*q.w+Vector3.Cross(u,t);
		}
		public static Quaternion Inverse(Quaternion q){ return new Quaternion(-q.x,-q.y,-q.z,q.w); }
		static Quaternion AngleAxis(float degrees, Vector3 axis){
			double half=degrees*Math.PI/360;
			Vector3 v=axis*(float)Math.Sin(half);
			return new Quaternion(v.x,v.y,v.z,(float)Math.Cos(half));
		}
		public static Quaternion Euler(float x, float y, float z){
			return AngleAxis(y,Vector3.up)*AngleAxis(x,Vector3.right)*AngleAxis(z,Vector3.forward);
		}
		public static Quaternion LookRotation(Vector3 forward){
			double toDegrees=180/Math.PI;
			return Euler((float)(-Math.Atan2(forward.y,Math.Sqrt(forward.x*forward.x+forward.z*forward.z))*toDegrees),
				(float)(Math.Atan2(forward.x,forward.z)*toDegrees),0);
		}
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size){ this.center=center; this.size=size; }
		public Vector3 min { get { return center-size*0.5f; } }
		public Vector3 max { get { return center+size*0.5f; } }
		public void Encapsulate(Bounds bounds){
			Vector3 lo=Vector3.Min(min,bounds.min), hi=Vector3.Max(max,bounds.max);
			center=(lo+hi)*0.5f;
			size=hi-lo;
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x=x; this.y=y; this.width=width; this.height=height; }
	}

	public struct Ray { }

	public struct RaycastHit { public Collider collider; public float distance; }

	/// <summary>A box of the given size around its transform's position.</summary>
	public class Collider : Component { public Vector3 size=Vector3.one; }

	public static class Physics {
		/// <summary>
		/// Boxes ignore rotation and scale. A box that contains the origin is hit at distance 0,
		/// whereas Unity does not detect a collider the ray starts inside.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance){
			hitInfo=new RaycastHit();
			direction=direction*(1/direction.magnitude);
			foreach(Collider c in GameObject.scene.Where(g=>g.activeInHierarchy).SelectMany(g=>g.components.OfType<Collider>())){
				Vector3 lo=c.transform.position-c.size*0.5f, hi=lo+c.size;
				float near=0, far=hitInfo.collider ? hitInfo.distance : maxDistance;
				for(int i=0;i<3 && near<=far;i++){
					if(direction[i]==0){
						if(origin[i]<lo[i] || origin[i]>hi[i]) near=far+1;
						continue;
					}
					float t1=(lo[i]-origin[i])/direction[i], t2=(hi[i]-origin[i])/direction[i];
					near=Math.Max(near,Math.Min(t1,t2));
					far=Math.Min(far,Math.Max(t1,t2));
				}
				if(near<=far){ hitInfo.collider=c; hitInfo.distance=near; }
			}
			return hitInfo.collider;
		}
	}

	public class Renderer : Component {
		Material shared;
		/// <summary>The mesh's size; bounds is a box of it around the transform.</summary>
		public Vector3 size=Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position,size); } }
		public Material material { get { return shared ?? (shared=new Material()); } }
	}
	public class MeshRenderer : Renderer { }
	public class Material : Object {
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string name, Vector2 value){ if(name=="_MainTex") mainTextureOffset=value; }
	}
	public class ParticleSystem : Component { }
	public class Camera : Behaviour { }
	public class Rigidbody : Component { public bool isKinematic; }
	public class AudioClip : Object { }
	public class AudioSource : Behaviour { public void PlayOneShot(AudioClip clip){ } }

	public class AnimationState { public float speed=1, time, length=1; }
	public class Animation : Behaviour {
		readonly Dictionary<string,AnimationState> states=new Dictionary<string,AnimationState>();
		public string clip, playing;
		public AnimationState this[string name] { get { return states.ContainsKey(name) ? states[name] : states[name]=new AnimationState(); } }
		public void Play(){ playing=clip; }
		public void CrossFade(string animation){ playing=animation; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){ this.seconds=seconds; }
	}

	public static class Time {
		public static float timeScale=1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class PlayerPrefs {
		static Dictionary<string,object> prefs=new Dictionary<string,object>();
		/// <summary>
		/// A key holding a string throws on the cast, whereas Unity returns the default value.
		/// </summary>
		public static int GetInt(string key){ return prefs.ContainsKey(key) ? (int)prefs[key] : 0; }
		public static void SetInt(string key, int value){ prefs[key]=value; }
		public static string GetString(string key){ return prefs.ContainsKey(key) ? (string)prefs[key] : ""; }
		public static void SetString(string key, string value){ prefs[key]=value; }
		public static void DeleteAll(){ prefs.Clear(); }
	}

	public class TextAsset : Object {
		public string text;
		public override string ToString(){ return text; }
	}

	public static class Resources {
		/// <summary>Reads Resources/&lt;path&gt;.txt beside the build.</summary>
		public static Object Load(string path, Type systemTypeInstance){
			// The type argument is ignored and a missing file throws, whereas Unity returns null
			// for a missing resource.
			return new TextAsset{ name=path, text=File.ReadAllText(Path.Combine(AppContext.BaseDirectory,"Resources",path+".txt")) };
		}
	}

	public enum RuntimePlatform { OSXEditor, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform=RuntimePlatform.LinuxPlayer;
		/// <summary>Set it as a device's network would change.</summary>
		public static NetworkReachability internetReachability=NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool quit;
		public static void Quit(){ quit=true; }
	}

	public static class GUI {
		/// <summary>The labels of the buttons drawn this frame; no button is ever pressed.</summary>
		public static List<string> drawn=new List<string>();
		public static bool Button(Rect position, string text){ drawn.Add(text); return false; }
	}

	public class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header){ } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName){ } }
}
