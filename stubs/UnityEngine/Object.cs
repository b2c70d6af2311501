// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game calls. Engine.cs runs the messages and frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull( Object o ) { return ReferenceEquals( o, null ) || o.destroyed; }

		public static bool operator ==( Object a, Object b ) { return IsNull( a ) || IsNull( b ) ? IsNull( a ) == IsNull( b ) : ReferenceEquals( a, b ); }
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }
		public static implicit operator bool( Object o ) { return !IsNull( o ); }
		public override bool Equals( object o ) { return ReferenceEquals( this, o ); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy( Object obj ) { Engine.DestroyNow( obj ); }
		public static void Destroy( Object obj, float t ) { Engine.DestroyLater( obj, t ); }

		public static void DontDestroyOnLoad( Object obj ) {
			GameObject go = obj is Component c ? c.gameObject : (GameObject)obj;
			go.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array here,
		/// whereas Unity returns the active GameObjects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.All.Where( g => g.activeInHierarchy ).SelectMany( g => g.components ).OfType<T>().ToArray();
		}

		// Copies a GameObject with its children and components; fields that point inside the
		// original point inside the copy.
		public static T Instantiate<T>( T original ) where T : Object {
			var map = new Dictionary<Object, Object>();
			// A component passed in fails this cast, whereas Unity also accepts one, cloning its
			// GameObject and returning the copied component.
			GameObject copy = Copy( (GameObject)(Object)original, null, map );
			foreach( Object o in map.Values ) {
				for( System.Type t = o.GetType(); t != null; t = t.BaseType ) {
					foreach( var f in t.GetFields( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly ) ) {
						if( f.GetValue( o ) is Object v && map.TryGetValue( v, out Object moved ) ) f.SetValue( o, moved );
					}
				}
			}
			if( copy.activeInHierarchy ) Engine.Activate( copy, true );
			return (T)(Object)copy;
		}

		static GameObject Copy( GameObject from, Transform parent, Dictionary<Object, Object> map ) {
			var to = new GameObject( from.name + ( parent == null ? "(Clone)" : "" ) );
			to.activeSelf = from.activeSelf;
			to.transform.parent = parent;
			// Rotation is not copied: the clone's localEulerAngles start at zero, while a Unity
			// clone keeps the original's rotation.
			to.transform.localPosition = from.transform.localPosition;
			map[ from ] = to;
			map[ from.transform ] = to.transform;
			foreach( Component c in from.components.Skip( 1 ) ) {
				var c2 = (Component)c.MemberwiseClone();
				c2.awoken = c2.started = false;
				to.components.Add( c2 );
				map[ c ] = c2;
			}
			foreach( GameObject child in from.Children() ) Copy( child, to.transform, map );
			return to;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> All = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject( string name ) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add( transform );
			All.Add( this );
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}

		internal IEnumerable<GameObject> Children() { return All.Where( g => ReferenceEquals( g.transform.parent, transform ) ).ToList(); }

		public void SetActive( bool value ) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if( was != activeInHierarchy ) Engine.Activate( this, value );
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add( c );
			if( activeInHierarchy ) Engine.Wake( c );
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find( string name ) { return All.FirstOrDefault( g => g.name == name && g.activeInHierarchy ); }

		public void SendMessage( string methodName, object value = null ) {
			bool received = false;
			foreach( Component c in components.ToList() ) received |= Engine.Send( c, methodName, value );
			if( !received ) Debug.Log( "SendMessage " + methodName + " has no receiver!" );
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke( string methodName, float time ) { Engine.Invokes.Add( ( this, methodName, Time.time + time ) ); }
		public void StartCoroutine( IEnumerator routine ) { Engine.StartRoutine( this, routine ); }
		public void StopAllCoroutines() { Engine.Routines.RemoveAll( r => ReferenceEquals( r.Owner, this ) ); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Vector3 position {
			// World position just adds the parents' offsets and ignores their rotation and scale,
			// which Unity applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate( Vector3 eulers, Space relativeTo ) {
			Vector3 e = localEulerAngles + eulers;
			// Negative sums stay negative here, so -90 reads back as -90 where Unity reports 270;
			// relativeTo is ignored.
			localEulerAngles = new Vector3( e.x % 360, e.y % 360, e.z % 360 );
		}
	}
}
