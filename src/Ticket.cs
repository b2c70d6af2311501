using UnityEngine;

/// <summary>
/// The ticket window: the count and, while the timer runs, the time to the next ticket.
/// </summary>
public class Ticket : MonoBehaviour {
	public UILabel CountLabel;
	public UILabel TimerLabel;

	private TicketData _TicketData;

	public void Init( TicketData ticketData ) {
		_TicketData = ticketData;
	}

	public void UpdateTicketCount() {
		CountLabel.text = _TicketData.HaveCurTicketCount.ToString();
	}

	public void UpdateTimer() {
		UpdateTicketCount();

		int timer = _TicketData.TimerBySecond;
		TimerLabel.text = ( _TicketData.IsCycle ) ? string.Format( "{0}:{1:00}", timer / 60, timer % 60 ) : "";
	}
}
