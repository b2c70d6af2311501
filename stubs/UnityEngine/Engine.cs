// Stand-in for what the Unity player itself does and no Unity call offers: loading a scene, running a
// frame (Start, Update, Invoke, coroutines, delayed destroys), sending messages and the application's
// pause and quit. host/ and the tests drive the game through these static calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour Owner; public IEnumerator Body; public float WakeAt; public int Frame; }

		internal static List<Routine> Routines = new List<Routine>();
		internal static List<(MonoBehaviour Owner, string Method, float At)> Invokes = new List<(MonoBehaviour, string, float)>();
		static List<(Object Obj, float At)> _Destroys = new List<(Object, float)>();
		static int _Frame;

		/// <summary>
		/// Here the old scene's objects are removed and the new ones built within this call,
		/// whereas Unity completes a scene load only in a later frame.
		/// </summary>
		public static void LoadScene( int index, string name, Action build ) {
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			foreach( GameObject g in GameObject.All.Where( g => g.transform.parent == null && !g.kept ).ToList() ) DestroyNow( g );
			build();
			SendAll( "OnLevelWasLoaded", index );
		}

		/// <summary>
		/// No FixedUpdate or LateUpdate is called here, unlike Unity, which also calls those.
		/// </summary>
		public static void Frame( float deltaTime ) {
			_Frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach( Behaviour b in Running() ) {
				if( !b.started && Alive( b ) ) {
					b.started = true;
					Send( b, "Start" );
				}
			}
			foreach( Behaviour b in Running() ) {
				if( Alive( b ) ) Send( b, "Update" );
			}
			foreach( var i in Invokes.Where( i => i.At <= Time.time ).ToList() ) {
				Invokes.Remove( i );
				if( i.Owner ) Send( i.Owner, i.Method );
			}
			foreach( Routine r in Routines.ToList() ) {
				if( Routines.Contains( r ) && r.Frame < _Frame && r.WakeAt <= Time.time ) Step( r );
			}
			foreach( var d in _Destroys.Where( d => d.At <= Time.time ).ToList() ) {
				_Destroys.Remove( d );
				DestroyNow( d.Obj );
			}
		}

		public static void Pause( bool pause ) { SendAll( "OnApplicationPause", pause ); }

		public static void Quit() { SendAll( "OnApplicationQuit", null ); }

		// Removes every object and forgets what was read from PlayerPrefs, as a new launch would.
		public static void Reset() {
			foreach( GameObject g in GameObject.All ) {
				g.destroyed = true;
				g.components.ForEach( c => c.destroyed = true );
			}
			GameObject.All.Clear();
			Routines.Clear();
			Invokes.Clear();
			_Destroys.Clear();
			Time.time = 0;
			PlayerPrefs.Forget();
		}

		static void SendAll( string method, object value ) {
			foreach( Behaviour b in Running() ) {
				if( Alive( b ) ) Send( b, method, value );
			}
		}

		static List<Behaviour> Running() {
			return GameObject.All.Where( g => g.activeInHierarchy ).SelectMany( g => g.components ).OfType<Behaviour>().ToList();
		}

		static bool Alive( Behaviour b ) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		// Calls the method of that name, public or not, with the value where it takes one.
		internal static bool Send( Component c, string method, object value = null ) {
			MethodInfo m = null;
			for( Type t = c.GetType(); m == null && t != typeof( Component ); t = t.BaseType ) {
				m = t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ).FirstOrDefault( x => x.Name == method );
			}
			if( m == null ) return false;
			try {
				m.Invoke( c, m.GetParameters().Length == 0 ? null : new[] { value } );
			} catch( TargetInvocationException e ) {
				Debug.Log( e.InnerException );
			} catch( ArgumentException e ) {
				Debug.Log( e.Message );
			}
			return true;
		}

		internal static void Wake( Component c ) {
			if( !c.awoken ) {
				c.awoken = true;
				Send( c, "Awake" );
			}
			if( c is Behaviour b && b.enabled ) Send( c, "OnEnable" );
		}

		internal static void Activate( GameObject g, bool on ) {
			foreach( Component c in g.components.ToList() ) {
				if( on ) {
					Wake( c );
				} else {
					Send( c, "OnDisable" );
					Routines.RemoveAll( r => ReferenceEquals( r.Owner, c ) );
				}
			}
			foreach( GameObject child in g.Children() ) {
				if( child.activeSelf ) Activate( child, on );
			}
		}

		internal static void StartRoutine( MonoBehaviour owner, IEnumerator body ) {
			var r = new Routine { Owner = owner, Body = body };
			Routines.Add( r );
			Step( r );
		}

		static void Step( Routine r ) {
			bool more = false;
			try {
				more = r.Body.MoveNext();
			} catch( Exception e ) {
				Debug.Log( e );
			}
			if( !more ) {
				Routines.Remove( r );
				return;
			}
			r.Frame = _Frame;
			// Only WaitForSeconds delays a step here. Any other yielded value, including a nested
			// coroutine or WaitForEndOfFrame, resumes on the next frame, where Unity would wait
			// for it.
			r.WakeAt = r.Body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static void DestroyLater( Object obj, float t ) { _Destroys.Add( ( obj, Time.time + t ) ); }

		internal static void DestroyNow( Object obj ) {
			if( !obj ) return;
			if( obj is GameObject g ) {
				foreach( GameObject child in g.Children() ) DestroyNow( child );
				foreach( Component c in g.components.ToList() ) DestroyNow( c );
				GameObject.All.Remove( g );
			} else if( obj is Component c ) {
				if( c.awoken ) Send( c, "OnDestroy" );
				c.gameObject.components.Remove( c );
				Routines.RemoveAll( r => ReferenceEquals( r.Owner, c ) );
			}
			obj.destroyed = true;
		}
	}
}
