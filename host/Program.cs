// Starts the game: loads the Title scene, then turns typed commands into clicks, touches, waits,
// pauses and quits, running one frame of 0.1 s after each and printing the screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every command is followed by one frame of this length, so game time moves 0.1 s per command,
	/// and wait counts its seconds in these frames.
	/// </summary>
	const float FrameTime = 0.1f;

	/// <summary>
	/// One frame runs before the first command is read, so the Title scene's Start calls happen and
	/// its screen is printed first.
	/// </summary>
	public static void Main() {
		Scenes.Start();
		Engine.Frame( FrameTime );
		PrintScreen();
		string line;
		// Input ends at end of stream or when Run returns false for quit. After a quit no further
		// frame runs, and Engine.Quit then sends OnApplicationQuit, which GameManager answers by
		// saving.
		while( ( line = Console.ReadLine() ) != null && Run( line.Split( ' ', StringSplitOptions.RemoveEmptyEntries ) ) ) {
			Engine.Frame( FrameTime );
			PrintScreen();
		}
		Engine.Quit();
	}

	// Runs one command; false for quit.
	static bool Run( string[] words ) {
		// An empty or all-space line gives no words, and the empty command falls to the
		// unknown-command branch.
		string command = words.Length > 0 ? words[ 0 ] : "";
		int scene;
		float x, y, seconds;
		if( command == "quit" ) {
			return false;
		} else if( command == "load" && words.Length == 2 && int.TryParse( words[ 1 ], out scene ) && scene >= 0 && scene < Scenes.Names.Length ) {
			Scenes.Load( scene );
		} else if( command == "click" && words.Length >= 3 ) {
			// The words after the method name are joined and parsed into one argument. For
			// example, click ShopManager ProcessingPurchase 9 calls ProcessingPurchase with the
			// int 9.
			GameObject target = GameObject.Find( words[ 1 ] );
			if( target == null ) Console.WriteLine( "no object " + words[ 1 ] );
			else target.SendMessage( words[ 2 ], words.Length > 3 ? Argument( string.Join( " ", words, 3, words.Length - 3 ) ) : null );
		} else if( command == "touch" && words.Length == 3 && float.TryParse( words[ 1 ], out x ) && float.TryParse( words[ 2 ], out y ) ) {
			if( Scenes.Touch == null ) Console.WriteLine( "no touch effect in this scene" );
			else Scenes.Touch.Play( new Vector3( x, y, 0 ) );
		} else if( command == "wait" && words.Length == 2 && float.TryParse( words[ 1 ], out seconds ) ) {
			// The loop starts at 1 because Main runs one more frame after Run returns. For wait 1,
			// Math.Round(1 / 0.1) = 10, so 9 frames here plus that one make 1 s; wait 0.1 runs
			// none here.
			for( int i = 1; i < Math.Round( seconds / FrameTime ); i++ ) Engine.Frame( FrameTime );
		} else if( command == "pause" || command == "resume" ) {
			Engine.Pause( command == "pause" );
		} else {
			Console.WriteLine( "unknown command: " + string.Join( " ", words ) );
		}
		return true;
	}

	/// <summary>
	/// Tries an int first, then a bool, and otherwise keeps the text: 12 gives 12, True gives true,
	/// and 1.5 stays the string 1.5.
	/// </summary>
	static object Argument( string text ) {
		int number;
		bool flag;
		if( int.TryParse( text, out number ) ) return number;
		if( bool.TryParse( text, out flag ) ) return flag;
		return text;
	}

	// One line per active object that shows something.
	static void PrintScreen() {
		Console.WriteLine( "-- " + Application.loadedLevelName );
		foreach( Transform t in UnityEngine.Object.FindObjectsOfType<Transform>() ) {
			var parts = new List<string>();
			GameObject go = t.gameObject;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			AudioSource audio = go.GetComponent<AudioSource>();
			ParticleSystem particles = go.GetComponent<ParticleSystem>();
			Animator animator = go.GetComponent<Animator>();
			Animation animation = go.GetComponent<Animation>();
			if( label != null ) parts.Add( "\"" + label.text + "\"" );
			if( sprite != null ) parts.Add( "sprite " + sprite.spriteName );
			if( audio != null && audio.isPlaying ) parts.Add( "volume " + audio.volume.ToString( "0.##" ) );
			if( particles != null ) parts.Add( particles.isPlaying ? "particles playing" : "particles stopped" );
			if( animator != null ) parts.Add( "animator " + ( animator.enabled ? "on" : "off" ) );
			if( animation != null ) parts.Add( "animation " + ( animation.enabled ? "on" : "off" ) );
			// Objects with none of the listed components are skipped, even if they are moved or
			// turned.
			if( parts.Count == 0 ) continue;
			// Both inserts go to the front, so a rotation, added second, is printed before the
			// position.
			if( t.position.x != 0 || t.position.y != 0 ) parts.Insert( 0, "at " + t.position );
			if( t.localEulerAngles.z != 0 ) parts.Insert( 0, "turned " + t.localEulerAngles.z );
			Console.WriteLine( "  " + go.name + ": " + string.Join( ", ", parts ) );
		}
	}
}
