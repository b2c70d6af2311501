/*
 * Checks the per-stage records kept in UserData: the best star result per stage, gold per stage,
 * collection counts grouped by ten stages and capped at 99, and story flags, plus the daily
 * reminder scheduled on pause and the two achievements unlocked once stars reach 200 and tickets
 * 50.
 */
using System;
using UnityEngine;
using Xunit;

public class UserDataTests
{
	[Fact]
	public void BestStageResultKept() {
		Play.Launch();
		Play.User.SetStarCount( 1, 2 );
		// A lower result for stage 1 leaves its best of 2; stage 2, never set, reads 0.
		Play.User.SetStarCount( 1, 1 );
		Play.User.SetStarCount( 120, 3 );
		Play.User.SetGoldCount( 3, 5 );
		Play.User.CurStage = 4;
		Assert.Equal( new[] { 2, 0, 3, 5, 4 }, new[] { Play.User.GetStarCount( 1 ), Play.User.GetStarCount( 2 ), Play.User.GetStarCount( 120 ), Play.User.GetGoldCount( 3 ), Play.User.CurStage } );
	}

	[Fact]
	public void CollectionCountsPerTenStagesUpTo99() {
		Play.Launch();
		Play.User.SetCollectionCount( 10 );
		Play.User.SetCollectionCount( 11 );
		// Stages 10 and 11 fall in slots 0 and 1 and stage 120 in slot 11, where 100 adds stop at
		// 99.
		for( int i = 0; i < 100; i++ ) Play.User.SetCollectionCount( 120 );
		int[] counts = Play.User.GetCollectionCounts();
		Assert.Equal( new[] { 1, 1, 99 }, new[] { counts[ 0 ], counts[ 1 ], counts[ 11 ] } );
	}

	[Fact]
	public void StoryStates() {
		Play.Launch();
		Assert.False( Play.User.GetStoryStartState( 9 ) );
		Play.User.SetStoryStartState( 9 );
		Assert.True( Play.User.GetStoryStartState( 9 ) );
		// Setting stage 9's start state also makes stage 10 read true, while 17 stays false.
		Assert.False( Play.User.GetStoryStartState( 17 ) );
		Assert.True( Play.User.GetStoryStartState( 10 ) );
		Assert.False( Play.User.GetStoryEndState( 1 ) );
		Play.User.SetStoryEndState();
		Assert.True( Play.User.GetStoryEndState( 1 ) );
	}

	[Fact]
	public void DailyReminderAt19() {
		Play.Launch();
		LocalNotification.Scheduled.Clear();
		Engine.Pause( true );
		DateTime now = DateTime.Now;
		DateTime at = now.Date.AddHours( 19 );
		// If 19:00 has passed today, tomorrow's 19:00 is expected; the delay may be two seconds
		// short or one over, for time passing between pause and check.
		if( now > at ) at = at.AddDays( 1 );
		Assert.InRange( LocalNotification.Scheduled[ 1 ].Delay, (int)( at - now ).TotalSeconds - 2, (int)( at - now ).TotalSeconds + 1 );
		Assert.Equal( 24 * 3600, LocalNotification.Scheduled[ 1 ].Repeat );
	}

	[Fact]
	public void AchievementsUnlockedAt200StarsAnd50Tickets() {
		Play.Launch();
		var unlocked = Singleton<GPGSManager>.Instance.UnlockedAchievements;
		Play.User.StarData.Init( 199 );
		Play.User.TicketData.Init( 49, 0, false );
		// The list is cleared after setting values just below the thresholds, so an empty list
		// after a frame shows neither achievement fires early; at 200 and 50 both unlock, in that
		// order, within one frame.
		unlocked.Clear();
		Play.Wait( 0.1f );
		Assert.Empty( unlocked );
		Play.User.StarData.Init( 200 );
		Play.User.TicketData.Init( 50, 0, false );
		Play.Wait( 0.1f );
		Assert.Equal( new[] { com.velmevel.takoyaki._HaveStarAmout_200, com.velmevel.takoyaki._TicketKing }, unlocked );
	}
}
