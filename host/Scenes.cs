// Does the part of the scene files: builds each scene's objects inactive, sets their fields as the
// scene would, then activates them.
using System.Collections;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Positions match the scene indices of LoadLevelScene, and Program checks load numbers against
	/// this length.
	/// </summary>
	public static readonly string[] Names = { "Title", "LevelSelect", "InGame" };

	/// <summary>
	/// Set anew by each Load to the new scene's TouchEffect, and null until the first Load.
	/// </summary>
	public static TouchEffect Touch;

	// The objects kept across scenes, then the Title scene.
	public static void Start() {
		// Make gives an inactive root, so the components added here get Awake only at
		// SetActive(true), after both are on the object. They wake in the order they were added.
		GameObject game = Make( "GameManager" );
		game.AddComponent<GameManager>();
		game.AddComponent<GameDataManager>();
		game.SetActive( true );

		GameObject baseObject = Make( "BaseManager" );
		BaseManager baseManager = baseObject.AddComponent<BaseManager>();
		// Every public AudioClip field of BaseManager gets a clip named after the field. This
		// happens while the object is still inactive, so Awake already sees the clips.
		foreach( FieldInfo field in typeof( BaseManager ).GetFields() ) {
			if( field.FieldType == typeof( AudioClip ) ) field.SetValue( baseManager, new AudioClip( field.Name, 0.5f ) );
		}
		// fadeClip is an AnimationClip, so the loop above misses it.
		baseManager.fadeClip = new AnimationClip { name = "fadeClip" };
		baseObject.SetActive( true );

		// The Title scene is loaded only after both objects made here are awake, so the new
		// scene's objects can find them.
		Load( 0 );
	}

	public static void Load( int index ) {
		// Engine.LoadScene runs this lambda after removing the old scene's unkept roots and before
		// sending OnLevelWasLoaded, so objects activated here receive that message. Title (index
		// 0) gets only the touch effect.
		Engine.LoadScene( index, Names[ index ], () => {
			if( index == 1 ) BuildLevelSelect();
			if( index == 2 ) BuildInGame();
			GameObject touch = Make( "TouchEffect" );
			touch.AddComponent<ParticleSystem>();
			Touch = touch.AddComponent<TouchEffect>();
		} );
	}

	static void BuildLevelSelect() {
		GameObject star = Make( "StarManager" );
		// The count label sits on the manager's own object.
		star.AddComponent<StarManager>().CountLabel = star.AddComponent<UILabel>();
		star.SetActive( true );

		GameObject gold = Make( "GoldManager" );
		gold.AddComponent<GoldManager>().CountLabel = gold.AddComponent<UILabel>();
		gold.SetActive( true );

		GameObject tickets = Make( "TicketManager" );
		// Children made with a parent stay active and wake with tickets, after _Ticket and both
		// labels are wired.
		Ticket window = Make( "TicketWindow", tickets ).AddComponent<Ticket>();
		window.CountLabel = Make( "TicketCount", window.gameObject ).AddComponent<UILabel>();
		window.TimerLabel = Make( "TicketTimer", window.gameObject ).AddComponent<UILabel>();
		tickets.AddComponent<TicketManager>()._Ticket = window;
		tickets.SetActive( true );

		GameObject menu = Make( "MenuManager" );
		MenuManager menuManager = menu.AddComponent<MenuManager>();
		GameObject bar = Make( "MenuBar", menu );
		// The bar starts 104 units below its parent.
		bar.transform.localPosition = new Vector3( 0, -104, 0 );
		menuManager.tr_MenuBar = bar.transform;
		menuManager.tr_UPDownImage = Make( "MenuArrow", bar ).transform;
		menuManager.tr_UPDownImage.gameObject.AddComponent<UISprite>().spriteName = "arrow";
		menuManager.MenuLabel = Make( "MenuLabel", bar ).AddComponent<UILabel>();
		menuManager.MunuLabel_back = Make( "MenuLabelBack", bar ).AddComponent<UILabel>();
		menu.SetActive( true );

		GameObject shop = Make( "ShopManager" );
		ShopManager shopManager = shop.AddComponent<ShopManager>();
		// Both panels start hidden, and ShowShopMenu turns one on.
		shopManager.StarShopPanel = Panel( "StarShop", shop );
		shopManager.GoldShopPanel = Panel( "GoldShop", shop );
		// The grid sits under the hidden gold panel, so it and the GoldItemManager on that panel
		// wake only when the gold shop is shown.
		GameObject items = Make( "GoldItems", shopManager.GoldShopPanel );
		items.AddComponent<UIGrid>();
		// This root is never activated here, so it stays inert and is only handed to
		// GoldItemManager as _ItemPref.
		GameObject prefab = Make( "ShopGold" );
		ShopGold shopGold = prefab.AddComponent<ShopGold>();
		// These fields are private, so Set writes them by reflection.
		Set( shopGold, "Image", Make( "Image", prefab ).AddComponent<UISprite>() );
		Set( shopGold, "CountLabel", Make( "Count", prefab ).AddComponent<UILabel>() );
		Set( shopGold, "PriceLabel", Make( "Price", prefab ).AddComponent<UILabel>() );
		GoldItemManager goldItems = shopManager.GoldShopPanel.AddComponent<GoldItemManager>();
		Set( goldItems, "_ItemParentTr", items );
		Set( goldItems, "_ItemPref", prefab );
		shop.SetActive( true );

		GameObject popup = Make( "PopupMenuManager" );
		PopupMenuManager popupManager = popup.AddComponent<PopupMenuManager>();
		popupManager.NoticePopup = Panel( "NoticePopup", popup );
		popupManager.NoticeLabel = Make( "NoticeLabel", popupManager.NoticePopup ).AddComponent<UILabel>();
		popup.SetActive( true );

		GameObject ticketAD = Make( "TicketAD" );
		ticketAD.AddComponent<UISprite>().spriteName = "ticket_ad_popup";
		GameObject result = Make( "ResultTicket" );
		result.AddComponent<UISprite>().spriteName = "ticket_x3";
		ticketAD.AddComponent<TicketAD>().ResultTicket = result;
		ticketAD.SetActive( true );
	}

	static void BuildInGame() {
		// The bubble is its own root and is activated after SadTako.
		GameObject tako = Make( "SadTako" );
		tako.AddComponent<UISprite>().spriteName = "sad_tako";
		RingSquirrel bubble = Make( "Bubble" ).AddComponent<RingSquirrel>();
		bubble.gameObject.AddComponent<UISprite>().spriteName = "bubble";
		tako.AddComponent<SadTako>().Bubble = bubble;
		tako.SetActive( true );
		bubble.gameObject.SetActive( true );
		// The coroutine starts only after the bubble is active and belongs to the bubble's
		// RingSquirrel, so StopCorou on it halts the bobbing.
		bubble.StartCoroutine( Float( bubble.transform ) );

		GameObject animated = Make( "Animated" );
		// DisableAnimator is added before Animator and Animation, so its Awake runs first when the
		// object activates.
		animated.AddComponent<DisableAnimator>();
		animated.AddComponent<Animator>();
		animated.AddComponent<Animation>();
		animated.SetActive( true );
	}

	// The bubble bobs up and down while its coroutine runs.
	static IEnumerator Float( Transform bubble ) {
		// step flips between 1 and -1, so the bubble sits at y 10, then -10, switching every 0.5
		// s, which is five frames of 0.1 s.
		for( int step = 1; ; step = -step ) {
			bubble.localPosition = new Vector3( 0, 10 * step, 0 );
			yield return new WaitForSeconds( 0.5f );
		}
	}

	// A root object is made inactive; a child is active and wakes with its root.
	static GameObject Make( string name, GameObject parent = null ) {
		GameObject go = new GameObject( name );
		// The root is switched off before any component is added, so their Awake waits for
		// SetActive(true).
		if( parent == null ) go.SetActive( false );
		else go.transform.parent = parent.transform;
		return go;
	}

	// A hidden panel under parent, with a background sprite of its name.
	static GameObject Panel( string name, GameObject parent ) {
		GameObject panel = Make( name, parent );
		panel.AddComponent<UISprite>().spriteName = name;
		// The panel turns itself off, so it stays hidden even after its parent activates.
		panel.SetActive( false );
		return panel;
	}

	static void Set( object target, string field, object value ) {
		// Only non-public instance fields are searched. A public or misspelled name makes GetField
		// return null, and SetValue then throws NullReferenceException.
		target.GetType().GetField( field, BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( target, value );
	}
}
