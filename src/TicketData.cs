using System;


#region --- Class ---
/// <summary>
/// Ticket count and the recharge timer: one ticket every 420 s while fewer than 9 are held.
/// </summary>
[Serializable]
public class TicketData
{
	private const int _MaxChargeCount = 9;
	private const int _ChargeTime = 7 * 60;

	private int _HaveCurTicketCount;
	private int _TimerBySecond;
	private bool _IsCycle;
	private DateTime _PrevTime;

	public void Init( int haveCurTicketCount, int timerBySecond, bool isCycle ) {
		_HaveCurTicketCount = haveCurTicketCount;
		_TimerBySecond = timerBySecond;
		_IsCycle = isCycle;
	}

	/// <summary>
	/// One second off the timer. At 0 a ticket is added and the timer starts again, or stops once
	/// 9 are held.
	/// </summary>
	public void UpdateTimer() {
		_TimerBySecond--;

		if( _TimerBySecond > 0 ) {
			return;
		}

		if( _HaveCurTicketCount < _MaxChargeCount ) {
			_HaveCurTicketCount++;
		}

		if( _HaveCurTicketCount >= _MaxChargeCount ) {
			Init( _HaveCurTicketCount, 0, false );
		} else {
			_TimerBySecond = _ChargeTime;
		}
	}

	public void IncreaseTicketCount( int count ) {
		_HaveCurTicketCount += count;
	}

	public void OutputData() {
		GameDataManager.Instance.SetJsonData( KeyName.NAME_T_CUR_TICKET_COUNT.ToString(), _HaveCurTicketCount );
		GameDataManager.Instance.SetJsonData( KeyName.NAME_T_CUR_TIMER.ToString(), _TimerBySecond );
	}

	#region --- Get Set ---
	public int HaveCurTicketCount {
		get { return _HaveCurTicketCount; }
	}

	/// <summary>
	/// The most tickets the shop lets a player hold.
	/// </summary>
	public int MaxTicketCount {
		get { return 99; }
	}

	public int TimerBySecond {
		get { return _TimerBySecond; }
	}

	public bool IsCycle {
		get { return _IsCycle; }
	}

	public DateTime PrevTime {
		get { return _PrevTime; }
		set { _PrevTime = value; }
	}
	#endregion
}
#endregion
