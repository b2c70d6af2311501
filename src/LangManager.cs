using System.Collections.Generic;

/// <summary>
/// The game's texts by tag, in Korean, English and Japanese (the order of GlobalData.Language).
/// </summary>
public class LangManager {
	private static LangManager _Instance;

	private Dictionary<string, string[]> _Texts = new Dictionary<string, string[]>();

	public static LangManager Instance {
		get {
			if( _Instance == null ) {
				_Instance = new LangManager();
			}

			return _Instance;
		}
	}

	public LangManager() {
		string[][] itemFull = {
			new string[] { "레이저는 99개까지 가질 수 있어요.", "You can hold up to 99 razers.", "レーザーは99個まで持てます。" },
			new string[] { "해동은 99개까지 가질 수 있어요.", "You can hold up to 99 unfreezes.", "解凍は99個まで持てます。" },
			new string[] { "버블은 99개까지 가질 수 있어요.", "You can hold up to 99 bubbles.", "バブルは99個まで持てます。" },
			new string[] { "티켓을 더 가질 수 없어요.", "You can't hold more tickets.", "チケットはこれ以上持てません。" },
		};

		// Shop indices 0-1 razer, 2-3 unfreeze, 4-5 bubble, 6-8 tickets.
		for( int i = 0; i < 9; i++ ) {
			_Texts[ "SELECTMAP_OVERITEM_ITEM" + i ] = itemFull[ ( i < 6 ) ? i / 2 : 3 ];
		}

		_Texts[ "MAPSELECT_MENU" ] = new string[] { "메뉴", "MENU", "メニュー" };
		_Texts[ "SHOP_NOT_ENOUGH_STAR" ] = new string[] { "별이 부족해요.", "Not enough stars.", "スターが足りません。" };
	}

	/// <summary>
	/// An unknown tag gives the tag itself.
	/// </summary>
	public string GetText_tag( string tag ) {
		string[] texts;

		return _Texts.TryGetValue( tag, out texts ) ? texts[ (int)GlobalData.CurLanguage ] : tag;
	}
}
