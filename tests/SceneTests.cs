using System.Globalization;
using UnityEngine;
using Xunit;

public class SceneTests
{
	/// <summary>
	/// Find gives null when no active object has the name, so this throws instead of returning a
	/// volume.
	/// </summary>
	static float Volume( string name ) { return GameObject.Find( name ).GetComponent<AudioSource>().volume; }

	[Fact]
	public void MusicPerScene() {
		Play.Launch();
		// Volumes are read only after 1.2 s, twelve frames of 0.1 s each.
		Play.Wait( 1.2f );
		Assert.Equal( 0.5f, Volume( "Audio-TitleMusic" ) );
		Play.Load( 1 );
		Play.Wait( 1.2f );
		Assert.Null( GameObject.Find( "Audio-TitleMusic" ) );
		Assert.Equal( 0.5f, Volume( "Audio-MenuMusic" ) );
		Play.Load( 2 );
		Play.Wait( 1.2f );
		Assert.Null( GameObject.Find( "Audio-MenuMusic" ) );
		AudioSource game = GameObject.Find( "Audio-GameMusic" ).GetComponent<AudioSource>();
		// Loading scene 2 again must keep the very same AudioSource rather than make a new one,
		// still at 0.5.
		Play.Load( 2 );
		Assert.Same( game, GameObject.Find( "Audio-GameMusic" ).GetComponent<AudioSource>() );
		Assert.Equal( 0.5f, game.volume );
	}

	[Fact]
	public void MusicOffAndOn() {
		Play.Launch();
		// Close on the title screen both removes the title track and clears IsBGMOn.
		Play.Click( "BaseManager", "Close" );
		Assert.Null( GameObject.Find( "Audio-TitleMusic" ) );
		Assert.False( GameManager.IsBGMOn );
		Play.Load( 1 );
		Assert.Null( GameObject.Find( "Audio-MenuMusic" ) );
		// Play with 1 brings music back and starts the menu track, while Play with 2 leaves the
		// game track absent.
		Play.Click( "BaseManager", "Play", 1 );
		Assert.NotNull( GameObject.Find( "Audio-MenuMusic" ) );
		Assert.True( GameManager.IsBGMOn );
		Play.Click( "BaseManager", "Play", 2 );
		Assert.Null( GameObject.Find( "Audio-GameMusic" ) );
		// AllClose removes the menu track yet leaves IsBGMOn true, so stopping a track and
		// switching the setting are checked apart.
		Play.Click( "BaseManager", "AllClose" );
		Assert.Null( GameObject.Find( "Audio-MenuMusic" ) );
		Assert.True( GameManager.IsBGMOn );
	}

	[Fact]
	public void SettingsKeptAcrossLaunches() {
		// The UI culture is process-wide, so it is saved here and restored in finally to keep
		// other tests on the machine's own culture.
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo( "ja-JP" );
			Play.Launch();
			Assert.Equal( GlobalData.Language.JPN, GlobalData.CurLanguage );
			GameManager.IsSoundOn = false;
			GameManager.IsBGMOn = false;
			GlobalData.CurLanguage = GlobalData.Language.KOR;
			// The device culture turns English before relaunch, so reading KOR afterwards must
			// come from the saved setting, not the device.
			CultureInfo.CurrentUICulture = new CultureInfo( "en-US" );
			Play.Relaunch();
			Assert.False( GameManager.IsSoundOn || GameManager.IsBGMOn );
			Assert.Equal( GlobalData.Language.KOR, GlobalData.CurLanguage );
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void SoundData_WithoutSavedKeys_TurnsOnAndFollowsDevice() {
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try {
			Play.Launch();
			GameManager.IsSoundOn = GameManager.IsBGMOn = false;
			// German maps to SystemLanguage.Unknown in the stub, and the game is expected to fall
			// back to ENG; Korean then gives KOR.
			CultureInfo.CurrentUICulture = new CultureInfo( "de-DE" );
			new SoundData().Init();
			Assert.True( GameManager.IsSoundOn && GameManager.IsBGMOn );
			Assert.Equal( GlobalData.Language.ENG, GlobalData.CurLanguage );
			CultureInfo.CurrentUICulture = new CultureInfo( "ko-KR" );
			new SoundData().Init();
			Assert.Equal( GlobalData.Language.KOR, GlobalData.CurLanguage );
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void MenuBarSlidesAndTurnsArrow() {
		Play.Launch();
		GlobalData.CurLanguage = GlobalData.Language.KOR;
		Play.Load( 1 );
		Assert.Equal( "메뉴", Play.Text( "MenuLabel" ) );
		Assert.Equal( "메뉴", Play.Text( "MenuLabelBack" ) );
		Transform bar = GameObject.Find( "MenuBar" ).transform;
		Play.Click( "MenuManager", "MenuBarUp" );
		// One 0.1 s frame after the click the bar is at -54, to two decimals, between its closed
		// -104 and open 40; after 0.3 s more it has arrived.
		Assert.Equal( -54f, bar.localPosition.y, 2 );
		Play.Wait( 0.3f );
		Assert.Equal( 40f, bar.localPosition.y );
		// The arrow points at 180 while the bar is up and back at 0 once it is down.
		Assert.Equal( 180f, GameObject.Find( "MenuArrow" ).transform.localEulerAngles.z );
		Play.Click( "MenuManager", "MenuBarUp" );
		Play.Wait( 0.3f );
		Assert.Equal( -104f, bar.localPosition.y );
		Assert.Equal( 0f, GameObject.Find( "MenuArrow" ).transform.localEulerAngles.z );
	}

	[Fact]
	public void TouchEffectPlaysOnceAndHides() {
		Play.Launch();
		TouchEffect effect = Scenes.Touch;
		effect.Play( new Vector3( 3, 4, 0 ) );
		Play.Wait( 0.1f );
		Assert.True( effect.IsPlaying() );
		// A second Play while the first is running does not move the effect: x stays at 3 instead
		// of 9.
		effect.Play( new Vector3( 9, 9, 0 ) );
		Assert.Equal( 3f, effect.transform.position.x );
		// One more second of frames ends the effect and hides its object.
		Play.Wait( 1f );
		Assert.False( effect.gameObject.activeSelf );
	}

	[Fact]
	public void AnimationEvents() {
		Play.Launch();
		Play.Load( 2 );
		// disableAnimator turns off both the Animator and the Animation on Animated; OnlyAnimation
		// then checks it also works with just an Animation.
		Play.Click( "Animated", "disableAnimator" );
		GameObject animated = GameObject.Find( "Animated" );
		Assert.False( animated.GetComponent<Animator>().enabled || animated.GetComponent<Animation>().enabled );
		GameObject onlyAnimation = new GameObject( "OnlyAnimation" );
		onlyAnimation.AddComponent<DisableAnimator>();
		onlyAnimation.AddComponent<Animation>();
		Play.Wait( 0.1f );
		Play.Click( "OnlyAnimation", "disableAnimator" );
		Assert.False( onlyAnimation.GetComponent<Animation>().enabled );
		// Suicide does not remove the object at once; it is gone after one more 0.1 s frame.
		Play.Click( "Animated", "Suicide" );
		Assert.NotNull( GameObject.Find( "Animated" ) );
		Play.Wait( 0.1f );
		Assert.Null( GameObject.Find( "Animated" ) );
	}

	[Fact]
	public void DestroyedSadTakoStopsBubble() {
		Play.Launch();
		Play.Load( 2 );
		Transform bubble = GameObject.Find( "Bubble" ).transform;
		// Once SadTako is destroyed, the bubble's height must stay the same through 1.5 s of
		// frames.
		Object.Destroy( GameObject.Find( "SadTako" ) );
		float y = bubble.localPosition.y;
		Play.Wait( 1.5f );
		Assert.Equal( y, bubble.localPosition.y );
	}
}
