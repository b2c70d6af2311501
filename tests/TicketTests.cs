/*
 * Checks ticket recharge: one ticket per 420 seconds up to nine, counted for time away from the
 * game through PrevTime and for time in the level-select scene, with the label showing the seconds
 * left as minutes and seconds. Tickets above nine, as from the rewarded video, are kept but not
 * added to.
 */
using System;
using UnityEngine;
using Xunit;

public class TicketTests
{
	[Fact]
	public void TicketsRechargedForTimeAway() {
		Play.Launch();
		Play.User.TicketData.Init( 5, 0, false );
		Play.User.TicketData.PrevTime = DateTime.Now.AddSeconds( -1000 );
		Play.Load( 1 );
		// 1000 s away gives two tickets, 5 to 7, for 840 s; the other 160 s leave 420-160=260 s,
		// shown 4:20.
		Assert.Equal( "7", Play.Text( "TicketCount" ) );
		Assert.Equal( "4:20", Play.Text( "TicketTimer" ) );
		// Pausing, moving PrevTime back 430 s and resuming stands for time away: 1430 s makes
		// three tickets, 8, and 170 s over leaves 250 s, 4:10.
		Engine.Pause( true );
		Play.User.TicketData.PrevTime = Play.User.TicketData.PrevTime.AddSeconds( -430 );
		Engine.Pause( false );
		Assert.Equal( "8", Play.Text( "TicketCount" ) );
		Assert.Equal( "4:10", Play.Text( "TicketTimer" ) );
	}

	[Fact]
	public void UpdateTicket_Branches() {
		Play.Launch();
		Play.Load( 1 );
		TicketData tickets = Play.User.TicketData;
		Action<int, int, bool, int> away = ( count, timer, cycle, seconds ) => {
			tickets.Init( count, timer, cycle );
			tickets.PrevTime = DateTime.Now.AddSeconds( -seconds );
			TicketManager.Instance.UpdateTicket();
		};
		// 12 is already over nine, so time away adds nothing.
		away( 12, 0, false, 5000 );
		Assert.Equal( 12, tickets.HaveCurTicketCount );
		away( 6, 100, true, 1300 );
		Assert.Equal( 9, tickets.HaveCurTicketCount );
		Assert.False( tickets.IsCycle );
		// 100 s finish the running cycle, 5 to 6; 420 of the other 480 add one more, 7, and the
		// remaining 60 leave 360.
		away( 5, 100, true, 580 );
		Assert.Equal( new[] { 7, 360 }, new[] { tickets.HaveCurTicketCount, tickets.TimerBySecond } );
		// 300 s end the cycle, 6; 280 s over leave 420-280=140.
		away( 5, 300, true, 580 );
		Assert.Equal( new[] { 6, 140 }, new[] { tickets.HaveCurTicketCount, tickets.TimerBySecond } );
		// Two tickets bring 7 to the cap of 9, which ends the cycle.
		away( 7, 100, true, 580 );
		Assert.Equal( 9, tickets.HaveCurTicketCount );
		Assert.False( tickets.IsCycle );
	}

	[Fact]
	public void TicketTimerCountsDownInLevelSelect() {
		Play.Launch();
		Play.User.TicketData.Init( 8, 0, false );
		Play.User.TicketData.PrevTime = DateTime.Now.AddSeconds( -418 );
		Play.Load( 1 );
		// 418 s away leave 420-418=2 s on the timer.
		Assert.Equal( "0:02", Play.Text( "TicketTimer" ) );
		Play.Wait( 1f );
		Assert.Equal( "0:01", Play.Text( "TicketTimer" ) );
		Play.Wait( 1.5f );
		Assert.Equal( "9", Play.Text( "TicketCount" ) );
		// At nine tickets the timer label is empty.
		Assert.Equal( "", Play.Text( "TicketTimer" ) );
		Play.Click( "TicketManager", "OnClick_OpenShop" );
		Assert.NotNull( GameObject.Find( "StarShop" ) );
	}

	[Fact]
	public void TicketData_UpdateTimerAtZero() {
		TicketData tickets = new TicketData();
		tickets.Init( 7, 1, true );
		// A timer at 1 s reaching zero adds a ticket; below nine a new 420 s cycle starts, at nine
		// the cycle stops with the timer at 0.
		tickets.UpdateTimer();
		Assert.Equal( new[] { 8, 420 }, new[] { tickets.HaveCurTicketCount, tickets.TimerBySecond } );
		Assert.True( tickets.IsCycle );
		tickets.Init( 8, 1, true );
		tickets.UpdateTimer();
		Assert.Equal( new[] { 9, 0 }, new[] { tickets.HaveCurTicketCount, tickets.TimerBySecond } );
		Assert.False( tickets.IsCycle );
	}

	[Fact]
	public void RewardedVideoGivesThreeTickets() {
		Play.Launch();
		Play.Load( 1 );
		Play.Click( "TicketAD", "OnClick_OpenTicketAD" );
		Assert.Null( GameObject.Find( "TicketAD" ) );
		Assert.NotNull( GameObject.Find( "ResultTicket" ) );
		Assert.NotNull( GameObject.Find( "NoticePopup" ) );
		// The video adds three tickets to nine, going past the cap, and the count survives
		// relaunch.
		Assert.Equal( "12", Play.Text( "TicketCount" ) );
		Play.Relaunch();
		Assert.Equal( 12, Play.User.TicketData.HaveCurTicketCount );
	}
}
