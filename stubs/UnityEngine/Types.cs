// Stand-in for the Unity engine's small types, settings store and media components: only what the
// game calls. Clips are blank placeholders; nothing is heard or drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public override string ToString() { return FormattableString.Invariant( $"({x:0.#}, {y:0.#}, {z:0.#})" ); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color black { get { return new Color { a = 1 }; } }
	}

	public enum Space { World, Self }

	public enum SystemLanguage { English, Japanese, Korean, Unknown }

	[AttributeUsage( AttributeTargets.Field )]
	public class SerializeField : Attribute { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds( float seconds ) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.WriteLine( "log: " + message ); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath { get; set; } = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ), ".puzzle-game" );

		public static SystemLanguage systemLanguage {
			get {
				switch( CultureInfo.CurrentUICulture.TwoLetterISOLanguageName ) {
				case "ko": return SystemLanguage.Korean;
				case "en": return SystemLanguage.English;
				case "ja": return SystemLanguage.Japanese;
				// Any other language gives Unknown here, where Unity names it, as German for de.
				default: return SystemLanguage.Unknown;
				}
			}
		}
	}

	// Kept as one JSON file in persistentDataPath, read on first use.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> _Prefs;

		static string FilePath { get { return Path.Combine( Application.persistentDataPath, "PlayerPrefs.json" ); } }

		static Dictionary<string, string> Prefs {
			get {
				if( _Prefs == null ) {
					_Prefs = File.Exists( FilePath ) ? JsonSerializer.Deserialize<Dictionary<string, string>>( File.ReadAllText( FilePath ) ) : new Dictionary<string, string>();
				}
				return _Prefs;
			}
		}

		internal static void Forget() { _Prefs = null; }

		public static bool HasKey( string key ) { return Prefs.ContainsKey( key ); }
		/// <summary>
		/// A key saved with SetString whose text parses as a number is read back here, while Unity
		/// keeps int and string values apart and returns defaultValue.
		/// </summary>
		public static int GetInt( string key, int defaultValue = 0 ) { return Prefs.TryGetValue( key, out string v ) && int.TryParse( v, out int i ) ? i : defaultValue; }
		public static void SetInt( string key, int value ) { Prefs[ key ] = value.ToString(); }
		public static string GetString( string key, string defaultValue = "" ) { return Prefs.TryGetValue( key, out string v ) ? v : defaultValue; }
		public static void SetString( string key, string value ) { Prefs[ key ] = value; }

		public static void Save() {
			Directory.CreateDirectory( Application.persistentDataPath );
			File.WriteAllText( FilePath, JsonSerializer.Serialize( Prefs ) );
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip( string name, float length ) { this.name = name; this.length = length; }
	}

	public class AnimationClip : Object { }

	public class Animator : Behaviour { }

	public class Animation : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true from then on, even for a clip that does not loop, while Unity
		/// clears it when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	// Plays from Play until its duration of game time has passed.
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float _StoppedAt = -1;
		public bool isPlaying { get { return Time.time < _StoppedAt; } }
		public void Play() { _StoppedAt = Time.time + duration; }
	}
}
