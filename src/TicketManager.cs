/*
 * Recharges play tickets over time and drives the ticket UI on the LevelSelect scene. UpdateTicket
 * counts the tickets earned since TicketData.PrevTime, at one per 7 minutes up to 9. It then
 * reinitialises the TicketData shared with UserData and refreshes the Ticket view. Update ticks
 * the data and the view once a second while a countdown runs, and pausing stamps the time so
 * resuming can recompute.
 */
using UnityEngine;
using System;


public class TicketManager : MonoBehaviour {
	// UI: Ticket Message Window
	public Ticket _Ticket;

	private static TicketManager _Instance;
	private TicketData _TicketData;

	/// <summary>
	/// Collects frame time; reset to 0 after each whole second, so any fraction past the second is
	/// dropped.
	/// </summary>
	private float _CycleTimer = 0.0f;

	#region --- UNITY FUNCTION ---
	public static TicketManager Instance {
		get {
            if( _Instance == null ) {
				_Instance = GameObject.FindObjectOfType<TicketManager>();
            }

			return _Instance;
		}
	}

	void Awake() {
		// Only LevelSelect runs the recharge; in other scenes _TicketData stays null, which Update
		// checks before ticking.
		if( Application.loadedLevelName.CompareTo( "LevelSelect" ) == 0 ) {
			UpdateTicket();
		}
	}

	// Ticket Timer: second 기준
	void Update() {
		if( Application.loadedLevelName.CompareTo( "LevelSelect" ) == 0 ) {
			if( _TicketData != null ) {
				if( _TicketData.IsCycle ) {
					_CycleTimer += Time.deltaTime;

					if( _CycleTimer >= 1 ) {
							_CycleTimer = 0;

							_TicketData.UpdateTimer();
							_Ticket.UpdateTimer();
					}
				}
			}
		}
	}
	#endregion

	public void UpdateTicket() {
		int maxTicketCount = 9; 
		int maxTimer = 7 * 60; // ( 초 단위 )
		_TicketData = GameManager.Instance.UserData.TicketData;

		int curTicketCount = _TicketData.HaveCurTicketCount; // 초기 값 localData
		if( curTicketCount >= maxTicketCount ) { // 9 개 티켓이 이상이되면 고정
			_TicketData.Init( curTicketCount, 0, false );
		} else {
			TimeSpan ts = DateTime.Now - _TicketData.PrevTime; // 현재 시간과 원래 시간과의 차이
			// Whole charge periods elapsed. Example: 1000 s gone at 420 s each gives 2 tickets,
			// with resultSecond 160 left over.
			int calectTimerChargeTicketCount = (int)( ts.TotalSeconds / maxTimer ); // 차이 시간으로 충전 가능한 Ticket 갯수 구함.

			if( curTicketCount + calectTimerChargeTicketCount >= maxTicketCount ) {
				_TicketData.Init( maxTicketCount, 0, false );
			} else {
				int charginTime = _TicketData.TimerBySecond;
				int resultSecond = (int)( ts.TotalSeconds - ( calectTimerChargeTicketCount * maxTimer ) ); 

				// With a countdown running, the leftover seconds come off its remaining time; if
				// they exceed it, one more ticket is earned and the next countdown starts at a
				// full period minus the overshoot. Example: 100 s remaining and 160 s leftover
				// gives 420 + 100 - 160 = 360 s.
				if( _TicketData.IsCycle ) {
					if( charginTime - resultSecond < 0 ) {
						int tempTotalTicket = curTicketCount + calectTimerChargeTicketCount + 1;

						if( tempTotalTicket >= maxTicketCount ) {
							_TicketData.Init( maxTicketCount, 0, false );
						} else {
							_TicketData.Init( tempTotalTicket, maxTimer + charginTime - resultSecond, true );
						}
					} else {
						_TicketData.Init( curTicketCount + calectTimerChargeTicketCount, charginTime - resultSecond, true );
					}
				} else {
					// With no countdown running, a fresh one starts at a full period minus the
					// leftover seconds.
					_TicketData.Init( curTicketCount + calectTimerChargeTicketCount, maxTimer - resultSecond, true );
				}

				// 최종 결과 Time 갱신
				_TicketData.PrevTime = DateTime.Now;
			}
		}

		_Ticket.Init( _TicketData );
		_Ticket.UpdateTimer();
	}

    // 앱이 활성화가 꺼지거나 켜질때
	void OnApplicationPause( bool pause ) {
		// Stamping PrevTime and saving on pause lets the resume path, through Awake, count the
		// tickets earned while away.
		if( pause ) {
			_TicketData.PrevTime = DateTime.Now;
			_TicketData.OutputData();
		} else {
			Awake();
		}
	}


	public void UpdateTicketCount() {
		_Ticket.UpdateTicketCount();
	}


	public void OnClick_OpenShop() {
		AudioHelper.CreatePlayAudioObject( BaseManager.GetInstance().sfxUIButtonSound3 );	
        ShopManager.Instance.ShowShopMenu((int)GlobalData.ShopType.STAR);
	}

	#region --- Get Set ---
	public TicketData TicketData {
		get { return _TicketData; }
	}
	#endregion
}
