/*
 * Checks that a fresh install starts with no stars or gold, nine tickets and one of each shop
 * item, and that every value changed in the first run reads back the same after pausing, quitting
 * and launching again on the same data folder. The changed values cover counts, costume, stage
 * results, collection, story flags and GameManager statics.
 */
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void ProgressKeptAcrossLaunches() {
		Play.Launch();
		Assert.Equal( new[] { 0, 0, 9, 1, 1, 1 }, new[] { Play.User.StarData.HaveStarCount, Play.User.GoldData.HaveGoldCount, Play.User.TicketData.HaveCurTicketCount, Play.User.ShopData.HaveRazerCount, Play.User.ShopData.HaveUnFreezeCount, Play.User.ShopData.HaveBubbleCount } );

		Play.User.StarData.Init( 120 );
		Play.User.GoldData.Init( 300 );
		Play.User.TicketData.Init( 4, 100, true );
		Play.User.ShopData.IncreaseRazerCount( 2 );
		Play.User.ShopData.IncreaseUnFreezeCount( 3 );
		Play.User.ShopData.IncreaseBubbleCount( 4 );
		Play.User.ShopData.IsPurchasePackageItem = true;
		Play.User.SetCustume( 3 );
		Play.User.SetStarCount( 5, 3 );
		Play.User.CurStage = 6;
		Play.User.SetCollectionCount( 15 );
		Play.User.SetStoryStartState( 9 );
		Play.User.SetStoryEndState();
		GameManager.UseCounting = 7;
		GameManager.IsPurchaseItem = true;
		Engine.Pause( true );
		Play.Relaunch();

		// Item counts add to the starting one: razers 1+2=3, unfreezes 1+3=4, bubbles 1+4=5. Stage
		// 15's collection lands in slot 1, as stage 11 does in the collection test.
		Assert.Equal( new[] { 120, 300, 4, 3, 4, 5, 3, 3, 6, 1 }, new[] { Play.User.StarData.HaveStarCount, Play.User.GoldData.HaveGoldCount, Play.User.TicketData.HaveCurTicketCount, Play.User.ShopData.HaveRazerCount, Play.User.ShopData.HaveUnFreezeCount, Play.User.ShopData.HaveBubbleCount, Play.User.CurCustume, Play.User.GetStarCount( 5 ), Play.User.CurStage, Play.User.GetCollectionCounts()[ 1 ] } );
		Assert.True( Play.User.ShopData.IsPurchasePackageItem );
		Assert.True( Play.User.GetStoryStartState( 9 ) && Play.User.GetStoryEndState( 9 ) );
		Assert.Equal( 7, GameManager.UseCounting );
		// IsFirstUser true and IsFirstIntro false after relaunch show the second start is taken as
		// a returning player's.
		Assert.True( GameManager.IsPurchaseItem && GameManager.IsFirstUser );
		Assert.False( GameManager.IsFirstIntro );
	}
}
