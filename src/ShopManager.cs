/*
 * Sells items for stars and gold packs through the store, by index into one price table. A
 * purchase checks the holding limit and the stars, updates the player's UserData and asks
 * GameDataManager to save. It then refreshes whichever count widgets exist in the current scene.
 * ShowShopMenu switches between the two panels.
 */
using UnityEngine;

/// <summary>
/// The star shop (items and tickets for stars) and the gold shop (gold packs from the store).
/// </summary>
public class ShopManager : MonoBehaviour {
	public GameObject StarShopPanel;
	public GameObject GoldShopPanel;

	private static ShopManager _Instance;

	// Indices 0-1 razer, 2-3 unfreeze, 4-5 bubble, 6-8 tickets (prices in stars), 9-13 gold packs.
	private static readonly ShopItemData[] _ShopItemDatas = {
		new ShopItemData( "item_razer", 1, 10 ),
		new ShopItemData( "item_razer", 5, 40 ),
		new ShopItemData( "item_unfreeze", 1, 10 ),
		new ShopItemData( "item_unfreeze", 5, 40 ),
		new ShopItemData( "item_bubble", 1, 10 ),
		new ShopItemData( "item_bubble", 5, 40 ),
		new ShopItemData( "item_ticket", 1, 5 ),
		new ShopItemData( "item_ticket", 3, 12 ),
		new ShopItemData( "item_ticket", 5, 18 ),
		new ShopItemData( "gold_pack_0", 100, 0 ),
		new ShopItemData( "gold_pack_1", 550, 0 ),
		new ShopItemData( "gold_pack_2", 1200, 0 ),
		new ShopItemData( "gold_pack_3", 2500, 0 ),
		new ShopItemData( "gold_pack_4", 6500, 0 ),
	};

	public static ShopManager Instance {
		get {
			if( _Instance == null ) {
				_Instance = GameObject.FindObjectOfType<ShopManager>();
			}

			return _Instance;
		}
	}

	public ShopItemData GetShopItemDatas( int index ) {
		// An index outside 0-13 throws IndexOutOfRangeException.
		return _ShopItemDatas[ index ];
	}

	public void ShowShopMenu( int shopType ) {
		// The int is compared with the enum values, so any other number hides both panels.
		StarShopPanel.SetActive( shopType == (int)GlobalData.ShopType.STAR );
		GoldShopPanel.SetActive( shopType == (int)GlobalData.ShopType.GOLD );
	}

	public void ProcessingPurchase( int index ) {
		ShopItemData itemData = _ShopItemDatas[ index ];
		UserData userData = GameManager.Instance.UserData;

		// Indices below 9 are paid in stars. When ShopData's check fails, nothing happens and no
		// notice shows. When stars fall short, the count is kept and a notice shows. Index 7, for
		// example, needs 12 stars and adds 3 tickets.
		if( index < 9 ) {
			if( !userData.ShopData.IsCheckShopItemCount( index, itemData.PayCount ) ) {
				return;
			}

			if( !userData.StarData.DecreaseStarCount( itemData.Price ) ) {
				PopupMenuManager.Instance.ShowNoticePopup( LangManager.Instance.GetText_tag( "SHOP_NOT_ENOUGH_STAR" ), null );
				return;
			}

			if( index < 2 ) {
				userData.ShopData.IncreaseRazerCount( itemData.PayCount );
			} else if( index < 4 ) {
				userData.ShopData.IncreaseUnFreezeCount( itemData.PayCount );
			} else if( index < 6 ) {
				userData.ShopData.IncreaseBubbleCount( itemData.PayCount );
			} else {
				userData.TicketData.IncreaseTicketCount( itemData.PayCount );
			}

			GameDataManager.Instance.StartSavingGameData( false );

			// These managers exist only in scenes that build them, so each refresh is skipped when
			// its manager is absent.
			if( StarManager.Instance != null ) {
				StarManager.Instance.UpdateStarCount();
			}

			if( TicketManager.Instance != null ) {
				TicketManager.Instance.UpdateTicketCount();
			}
		} else if( GameManager.IsGamePremium || InAppManager.Purchase( index ) ) {
			userData.GoldData.IncreaseGoldCount( itemData.PayCount );
			GameDataManager.Instance.StartSavingGameData( false );

			if( GoldManager.Instance != null ) {
				GoldManager.Instance.UpdateGoldCount();
			}
		}
	}

	public void IncreaseTicket( int count ) {
		// Unlike ProcessingPurchase, this adds tickets with no limit check and no star cost.
		GameManager.Instance.UserData.TicketData.IncreaseTicketCount( count );
		GameDataManager.Instance.StartSavingGameData( false );

		if( TicketManager.Instance != null ) {
			TicketManager.Instance.UpdateTicketCount();
		}
	}
}
