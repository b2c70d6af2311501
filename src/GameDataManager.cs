/*
 * Keeps the player's progress as a string-to-string dictionary, read from one PlayerPrefs JSON
 * entry on first use. Reads and writes both go through the JsonData property, so whichever comes
 * first triggers the load. Changes stay in memory until SaveJsonDataToClient writes the whole
 * dictionary back under the same key.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The player's progress as one JSON text of keys and values, kept in PlayerPrefs.
/// </summary>
public class GameDataManager : MonoBehaviour {
	private const string _SaveKey = "GAME_DATA";

	private static GameDataManager _Instance;

	private Dictionary<string, string> _JsonData;

	public static GameDataManager Instance {
		get {
			if( _Instance == null ) {
				_Instance = GameObject.FindObjectOfType<GameDataManager>();
			}

			return _Instance;
		}
	}

	public int GetJsonData( string key, int defaultValue ) {
		string value = GetJsonData( key, (string)null );

		// A missing key gives the default, and a stored value that is not integer text makes
		// int.Parse throw.
		return ( value == null ) ? defaultValue : int.Parse( value );
	}

	public string GetJsonData( string key, string defaultValue ) {
		string value;

		return JsonData.TryGetValue( key, out value ) ? value : defaultValue;
	}

	public void SetJsonData( string key, int value ) {
		SetJsonData( key, value.ToString() );
	}

	public void SetJsonData( string key, string value ) {
		JsonData[ key ] = value;
	}

	public void SaveJsonDataToClient() {
		PlayerPrefs.SetString( _SaveKey, JsonSerializer.Serialize( JsonData ) );
	}

	public void StartSavingGameData( bool isServer ) {
		GameManager.Instance.UserData.OutPutData();
	}

	private Dictionary<string, string> JsonData {
		get {
			if( _JsonData == null ) {
				_JsonData = PlayerPrefs.HasKey( _SaveKey ) ? JsonSerializer.Deserialize<Dictionary<string, string>>( PlayerPrefs.GetString( _SaveKey ) ) : new Dictionary<string, string>();
			}

			return _JsonData;
		}
	}
}
