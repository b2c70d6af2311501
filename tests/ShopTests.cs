/*
 * Checks the star and gold counters, both shops and the rules on item counts, costumes and the
 * package offer, mostly by sending the click messages the menu scene's managers receive and then
 * reading label texts or UserData. Notices are compared through LangManager tags, so the checks
 * hold in whatever language is current.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static string Tag( string tag ) { return LangManager.Instance.GetText_tag( tag ); }

	[Fact]
	public void StarCounterAndStarShop() {
		Play.Launch();
		Play.User.StarData.Init( 1200 );
		Play.Load( 1 );
		// 1200 shows with a trailing plus and 999 without; where between them the plus starts is
		// not pinned.
		Assert.Equal( "X 1200+", Play.Text( "StarManager" ) );
		Play.User.StarData.Init( 999 );
		// The label is refreshed by calling UpdateStarCount, which Init alone is not counted on to
		// do.
		StarManager.Instance.UpdateStarCount();
		Assert.Equal( "X 999", Play.Text( "StarManager" ) );
		Play.Click( "StarManager", "OnClick_OpenShop" );
		Assert.NotNull( GameObject.Find( "Audio-sfxUIButtonSound3" ) );
		Assert.NotNull( GameObject.Find( "StarShop" ) );
		Assert.Null( GameObject.Find( "GoldShop" ) );
	}

	[Fact]
	public void GoldCounterAndGoldShop() {
		Play.Launch();
		Play.User.GoldData.Init( 1500 );
		Play.Load( 1 );
		Assert.Equal( "1500", Play.Text( "GoldManager" ) );
		Play.Click( "GoldManager", "OnClick_OpenShop" );
		Assert.NotNull( GameObject.Find( "GoldShop" ) );
		Assert.Null( GameObject.Find( "StarShop" ) );
	}

	[Fact]
	public void GoldShopListsPacksAndStoreAnswersUnpaid() {
		Play.Launch();
		Play.Load( 1 );
		Play.Click( "GoldManager", "OnClick_OpenShop" );
		// Switching gold, star, gold must leave only the gold shop's five packs active, with no
		// packs piling up from the repeated opens.
		Play.Click( "StarManager", "OnClick_OpenShop" );
		Play.Click( "GoldManager", "OnClick_OpenShop" );
		Assert.Equal( 5, Object.FindObjectsOfType<ShopGold>().Length );
		string[] texts = Object.FindObjectsOfType<UILabel>().Select( l => l.text ).ToArray();
		// The pack label keeps two spaces after the X.
		Assert.Contains( "X  100", texts );
		Assert.Contains( "$49.99", texts );
		Assert.Contains( "gold_pack_4", Object.FindObjectsOfType<UISprite>().Select( s => s.spriteName ) );
		// Launch sets AnswerPaid false, so paying adds no gold; once IsGamePremium is set, the
		// first pack found adds 100.
		Play.Click( "ShopGold", "OnClick_PayButton" );
		Assert.Equal( 0, Play.User.GoldData.HaveGoldCount );

		GameManager.IsGamePremium = true;
		Play.Click( "ShopGold", "OnClick_PayButton" );
		Assert.Equal( "100", Play.Text( "GoldManager" ) );
	}

	[Fact]
	public void StarShopBuysItemsForStars() {
		Play.Launch();
		Play.User.StarData.Init( 100 );
		Play.Load( 1 );
		// Item 1 costs 40 stars and gives five razers: stars go 100 to 60, razers 1 to 6.
		Play.Click( "ShopManager", "ProcessingPurchase", 1 );
		Assert.Equal( 6, Play.User.ShopData.HaveRazerCount );
		Assert.Equal( "X 60", Play.Text( "StarManager" ) );
		// Item 7 adds three tickets to the starting nine.
		Play.Click( "ShopManager", "ProcessingPurchase", 7 );
		Assert.Equal( "12", Play.Text( "TicketCount" ) );
		// Bubbles start at 1, so 97 more make 98; the two buys of item 4 stop at 99 with the
		// over-item notice, and stars fall from 60 to 38 across items 7 and 4.
		Play.User.ShopData.IncreaseBubbleCount( 97 );
		Play.Click( "ShopManager", "ProcessingPurchase", 4 );
		Play.Click( "ShopManager", "ProcessingPurchase", 4 );
		Assert.Equal( 99, Play.User.ShopData.HaveBubbleCount );
		Assert.Equal( 38, Play.User.StarData.HaveStarCount );
		Assert.Equal( Tag( "SELECTMAP_OVERITEM_ITEM4" ), Play.Text( "NoticeLabel" ) );
		Play.Click( "PopupMenuManager", "OnClick_Close" );
		Assert.Null( GameObject.Find( "NoticePopup" ) );

		// With 3 stars item 0 is refused with the not-enough-stars notice, and razers stay at 6.
		Play.User.StarData.Init( 3 );
		Play.Click( "ShopManager", "ProcessingPurchase", 0 );
		Assert.Equal( Tag( "SHOP_NOT_ENOUGH_STAR" ), Play.Text( "NoticeLabel" ) );
		Assert.Equal( 6, Play.User.ShopData.HaveRazerCount );
	}

	[Fact]
	public void IsCheckShopItemCount_CapsEachItemGroup() {
		Play.Launch();
		Play.Load( 1 );
		ShopData shop = Play.User.ShopData;
		// Razers 99, unfreezes 98, bubbles 99 and tickets 97 sit at or just under the cap of 99,
		// so each call passes or fails by the item's group and the amount added; item 9 passes
		// even with 1000.
		shop.InitItems( 99, 98, 99 );
		Play.User.TicketData.Init( 97, 0, false );
		Assert.False( shop.IsCheckShopItemCount( 1, 1 ) );
		Assert.True( shop.IsCheckShopItemCount( 2, 1 ) );
		Assert.False( shop.IsCheckShopItemCount( 3, 2 ) );
		Assert.False( shop.IsCheckShopItemCount( 5, 1 ) );
		Assert.True( shop.IsCheckShopItemCount( 6, 2 ) );
		Assert.True( shop.IsCheckShopItemCount( 9, 1000 ) );
		Assert.False( shop.IsCheckShopItemCount( 8, 3 ) );
		// A false result posts the over-item notice for that index, and the two tags differ so
		// item 8's notice can be told apart.
		Assert.Equal( Tag( "SELECTMAP_OVERITEM_ITEM8" ), Play.Text( "NoticeLabel" ) );
		Assert.NotEqual( Tag( "SELECTMAP_OVERITEM_ITEM8" ), Tag( "SELECTMAP_OVERITEM_ITEM0" ) );
	}

	[Fact]
	public void UsingAnItemFailsWhenNoneIsLeft() {
		// Runs without Launch on a bare ShopData: a decrease with none left returns false and
		// leaves the count at 0.
		ShopData shop = new ShopData();
		shop.InitItems( 1, 0, 2 );
		Assert.True( shop.DecreaseRazerCount() );
		Assert.False( shop.DecreaseRazerCount() );
		Assert.False( shop.DecreaseUnFreezeCount() );
		Assert.True( shop.DecreaseBubbleCount( 2 ) );
		Assert.False( shop.DecreaseBubbleCount() );
		Assert.Equal( new[] { 0, 0, 0 }, new[] { shop.HaveRazerCount, shop.HaveUnFreezeCount, shop.HaveBubbleCount } );
	}

	[Fact]
	public void CostumesOneWornAndSaved() {
		Play.Launch();
		Play.User.PurchaseCustume( 2 );
		Play.User.SetCustume( 4 );
		Play.Relaunch();
		Assert.Equal( 4, Play.User.CurCustume );
		// Costume 0 is owned from the start; buying 2 marks it purchased, and wearing 4 makes 4
		// the only one worn.
		Assert.Equal( new[] { CUSTUME_STATE.NAME_C_CUSTUME_PURCHASE, CUSTUME_STATE.NAME_C_CUSTUME_NONE, CUSTUME_STATE.NAME_C_CUSTUME_PURCHASE, CUSTUME_STATE.NAME_C_CUSTUME_NONE, CUSTUME_STATE.NAME_C_CUSTUME_WEAR }, Play.User.HaveCustumesState );

		// A second WEAR forced into saved data for costume 2 must not change the current costume
		// from 4 when reloaded.
		GameDataManager.Instance.SetJsonData( CUSTUME_STATE.NAME_C_CUSTUME_2.ToString(), (int)CUSTUME_STATE.NAME_C_CUSTUME_WEAR );
		Play.User.ShopData.InitCustume();
		Assert.Equal( 4, Play.User.CurCustume );
	}

	[Fact]
	public void PackageOfferHiddenFor24Hours() {
		Play.Launch();
		// CheckPackageTimer is true while the offer is hidden; the hide survives a relaunch, and a
		// next time 25 hours back ends it.
		Assert.False( Play.User.ShopData.CheckPackageTimer() );
		Play.User.ShopData.OutputHidePackageTime();
		Play.Relaunch();
		Assert.True( Play.User.ShopData.CheckPackageTimer() );
		PlayerPrefs.SetString( KeyName.NAME_S_P_NEXT_TIME.ToString(), System.DateTime.Now.AddHours( -25 ).ToString() );
		Play.User.ShopData.InitPackageMenu();
		Assert.False( Play.User.ShopData.CheckPackageTimer() );
	}
}
