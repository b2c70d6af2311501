/*
 * Kept across scenes, it owns the player's UserData and SoundData and initializes them on Awake.
 * It ticks UserData every frame and saves it when the app pauses or quits. Other code reaches it
 * through Instance, which finds the live component on first use.
 */
using UnityEngine;

/// <summary>
/// Kept across scenes: loads the settings and the player's progress at start, saves them when the
/// game is left.
/// </summary>
public class GameManager : MonoBehaviour {
	public static bool IsBGMOn = true;
	public static bool IsSoundOn = true;
	public static bool IsRealMode = true;
	public static int UseCounting;
	public static bool IsPurchaseItem;
	public static bool IsFirstUser;
	public static bool IsFirstIntro;
	public static bool IsGamePremium = false;

	private static GameManager _Instance;

	private UserData _UserData = new UserData();
	private SoundData _SoundData = new SoundData();

	public static GameManager Instance {
		get {
			if( _Instance == null ) {
				_Instance = GameObject.FindObjectOfType<GameManager>();
			}

			return _Instance;
		}
	}

	void Awake() {
		DontDestroyOnLoad( this );

		_SoundData.Init();
		_UserData.Init();
	}

	void Update() {
		_UserData.Update();
	}

	void OnApplicationPause( bool pause ) {
		// Resuming (pause false) does nothing; only going into the background saves.
		if( pause ) {
			SaveGameData();
		}
	}

	void OnApplicationQuit() {
		SaveGameData();
	}

	private void SaveGameData() {
		_UserData.OutPutData();
		_UserData.UpdateNotice();
	}

	public void OutputGameData() {
		_SoundData.OutputData();
	}

	#region --- Get Set ---
	public UserData UserData {
		get { return _UserData; }
	}
	#endregion
}
