using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

// Starts the game as host/ does, from a fresh data folder, and plays it through the engine stand-in.
static class Play
{
	public static void Launch() {
		Engine.Reset();
		Application.persistentDataPath = Path.Combine( Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString() );
		GameManager.IsGamePremium = false;
		InAppManager.AnswerPaid = false;
		Start();
	}

	// Quits and starts again on the same saved data.
	public static void Relaunch() {
		Engine.Quit();
		Start();
	}

	static void Start() {
		Engine.Reset();
		Scenes.Start();
		Engine.Frame( 0.1f );
	}

	public static void Load( int scene ) {
		Scenes.Load( scene );
		Engine.Frame( 0.1f );
	}

	public static void Click( string name, string method, object value = null ) {
		GameObject.Find( name ).SendMessage( method, value );
		Engine.Frame( 0.1f );
	}

	public static void Wait( float seconds ) {
		for( int i = 0; i < Math.Round( seconds * 10 ); i++ ) Engine.Frame( 0.1f );
	}

	public static string Text( string name ) { return GameObject.Find( name ).GetComponent<UILabel>().text; }

	public static UserData User { get { return GameManager.Instance.UserData; } }
}
