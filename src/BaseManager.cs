/*
 * Keeps one persistent instance that switches background music as scenes load and holds the music
 * and sound effect clips. After each scene load, when GameManager.IsBGMOn is set, the level index
 * is cast to LoadLevelScene and the Init method with that name is run through Invoke. Each Init
 * method fades out the other music objects and starts its own track through AudioHelper. The music
 * GameObjects sit in static fields, so every instance shares them.
 */
using UnityEngine;

public class BaseManager : MonoBehaviour
{

	private void OnLevelWasLoaded(int LoadLevel)
	{
		if (GameManager.IsBGMOn) {
			// Invoke finds methods by name, so each LoadLevelScene member name must match a method
			// here, such as InitTitle.
			var level = (LoadLevelScene)LoadLevel;
			Invoke(level.ToString(), 0);
		} 
	}

	public AudioClip menuMusic;
	public static GameObject globalMenuMusic;
	public AudioClip gameMusic;
	public static GameObject globalGameMusic;
	public AudioClip titleMusic;
	public static GameObject globalTitleMusic;
	public AnimationClip fadeClip;

	public AudioClip sfxButton;
	public AudioClip sfxRainBow;
	public AudioClip sfxBomb;
	public AudioClip sfxLighting;
	public AudioClip sfxSwap;
	public AudioClip sfxTouched;
	public AudioClip sfxDrop;
	public AudioClip sfxReadyGo;
	public AudioClip sfxThrow;
	public AudioClip sfxVictory;
	public AudioClip sfxFailed;
	public AudioClip sfxUIButtonSound1;
	public AudioClip sfxUIButtonSound2;
	public AudioClip sfxUIButtonSound3;
	public AudioClip sfxBubbleShoot;
	public AudioClip sfxBubbleKill;
	public AudioClip sfxUsingRazer;
	public AudioClip sfxUsingIce;
	public AudioClip sfxUsingAppendBubble;
	public AudioClip sfxResult1;
	public AudioClip sfxResult2;

	private void InitTitle()
	{
		if (globalMenuMusic != null)
		{
			StartCoroutine(AudioHelper.FadeAudioObject(globalMenuMusic, -1, true));
		}
		if (globalGameMusic != null)
		{
			StartCoroutine(AudioHelper.FadeAudioObject(globalGameMusic, -1, true));
		}
		globalTitleMusic = AudioHelper.CreateGetFadeAudioObject(titleMusic, true, fadeClip, "Audio-TitleMusic");
		StartCoroutine(AudioHelper.FadeAudioObject(globalTitleMusic, 0.5f, true));

	}
	private void InitSelectMap()
	{
		if (globalTitleMusic != null)
		{
			StartCoroutine(AudioHelper.FadeAudioObject(globalTitleMusic, -1, true));
		}
		if (globalGameMusic != null)
		{
			StartCoroutine(AudioHelper.FadeAudioObject(globalGameMusic, -1, true));
		}
		globalMenuMusic = AudioHelper.CreateGetFadeAudioObject(menuMusic, true, fadeClip, "Audio-MenuMusic");
		StartCoroutine(AudioHelper.FadeAudioObject(globalMenuMusic, 0.5f, true));

	}
	private void InitInGame()
	{
		if (globalTitleMusic != null)
		{
			StartCoroutine(AudioHelper.FadeAudioObject(globalTitleMusic, -1, true));
		}
		if (globalMenuMusic != null)
		{
			StartCoroutine(AudioHelper.FadeAudioObject(globalMenuMusic, -1, true));
		}
		// Game music is only created when absent, so moving between in-game levels keeps the same
		// track playing instead of restarting it.
		if (globalGameMusic == null)
		{
			globalGameMusic = AudioHelper.CreateGetFadeAudioObject(gameMusic, true, fadeClip, "Audio-GameMusic");
			StartCoroutine(AudioHelper.FadeAudioObject(globalGameMusic, 0.5f, true));
		}
	}


	void OnEnable()
	{
		// Only the first enabled instance is registered and kept across scene loads; later
		// instances stay but are never assigned to instance.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		}
	}

	public static BaseManager instance = null;

	public static BaseManager GetInstance()
	{
		return instance;
	}

	public void Play(int loadLevel)
	{
		// If menu music already exists, Play returns at once and leaves IsBGMOn unchanged.
		if (globalMenuMusic != null)
		{
			return;
		}
		var level = (LoadLevelScene)loadLevel;
		Invoke(level.ToString(), 0);

		GameManager.IsBGMOn = true;
	}

	public void Close()
	{
		AllClose();
		GameManager.IsBGMOn = false;
	}

	/// <summary>
	/// Destroys whichever music objects exist without changing IsBGMOn; of the three fields, only
	/// globalTitleMusic is set back to null here.
	/// </summary>
	public void AllClose()
	{
		if (globalTitleMusic != null)
		{
			Destroy(globalTitleMusic);
			globalTitleMusic = null;
		}

		if (globalMenuMusic != null)
		{
			Destroy(globalMenuMusic);
		}

		if (globalGameMusic != null)
		{
			Destroy(globalGameMusic);
		}
	}
}
