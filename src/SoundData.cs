/*
 * Loads and saves the background music, sound effect and language settings through PlayerPrefs,
 * copying them into GameManager's and GlobalData's static fields. Init must run before those
 * fields are read; missing keys turn both sounds on and pick a language from the device's system
 * language. OutputData writes them back as 1 or 0 and as the language enum's int value.
 */
using System;
using UnityEngine;


#region --- Class ---
[Serializable]
public class SoundData
{
	public SoundData() {
	}

	public void Init() {
		if( PlayerPrefs.HasKey( KeyName.NAME_O_CUR_BGM.ToString() ) ) {
			int bgmState = PlayerPrefs.GetInt( KeyName.NAME_O_CUR_BGM.ToString() );
			// Only a stored 1 means on; any other stored value turns it off.
			GameManager.IsBGMOn = ( bgmState == 1 ) ? true : false;
		} else {
			GameManager.IsBGMOn = true;
		}

		if( PlayerPrefs.HasKey( KeyName.NAME_O_CUR_SOUND.ToString() ) ) {
			int soundState = PlayerPrefs.GetInt( KeyName.NAME_O_CUR_SOUND.ToString() );
			GameManager.IsSoundOn = ( soundState == 1 ) ? true : false;
		} else {
			GameManager.IsSoundOn = true;
		}

		if( PlayerPrefs.HasKey( KeyName.NAME_O_CUR_LANGUAGE.ToString() ) ) {
			GlobalData.CurLanguage = (GlobalData.Language)PlayerPrefs.GetInt( KeyName.NAME_O_CUR_LANGUAGE.ToString(), 0 );
		} else {
			SetLanguage();
		}
	}

	public void OutputData() {
		if( GameManager.IsBGMOn ) {
			PlayerPrefs.SetInt( KeyName.NAME_O_CUR_BGM.ToString(), 1 );
		} else {
			PlayerPrefs.SetInt( KeyName.NAME_O_CUR_BGM.ToString(), 0 );
		}

		if( GameManager.IsSoundOn ) {
			PlayerPrefs.SetInt( KeyName.NAME_O_CUR_SOUND.ToString(), 1 );
		} else {
			PlayerPrefs.SetInt( KeyName.NAME_O_CUR_SOUND.ToString(), 0 );
		}

		PlayerPrefs.SetInt( KeyName.NAME_O_CUR_LANGUAGE.ToString(), (int)GlobalData.CurLanguage );
	}

	/// <summary>
	/// Korean, English and Japanese map to their own language; every other system language falls
	/// back to English.
	/// </summary>
	public void SetLanguage() {
		switch( Application.systemLanguage ) {
		case SystemLanguage.Korean:
			GlobalData.CurLanguage = GlobalData.Language.KOR;
			break;
		case SystemLanguage.English:
			GlobalData.CurLanguage = GlobalData.Language.ENG;
			break;
		case SystemLanguage.Japanese:
			GlobalData.CurLanguage = GlobalData.Language.JPN;
			break;
		default:
			GlobalData.CurLanguage = GlobalData.Language.ENG;
			break;
		}
	}
}
#endregion
