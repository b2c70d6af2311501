/*
 * Offers a rewarded ad for tickets and checks every frame whether it has finished. When the
 * "Ticket" video completes, it grants 3 tickets, hides itself, shows the result object and clears
 * the completion flag.
 */
using UnityEngine;

public class TicketAD : MonoBehaviour {

    public GameObject ResultTicket;

	void Start () {
	
	}
	
	void Update () {
        if (GoogleAdmobManager.Instance.GetIsCompleteVideo("Ticket") == true)
        {
            RewardTicket();
            // RewardTicket has already deactivated this object, so clearing the flag stops the
            // reward from being granted again when it is next enabled.
            GoogleAdmobManager.Instance.ClearCompleteVideo();
        }
	}

    private void RewardTicket()
    {
        gameObject.SetActive(false);
        ShopManager.Instance.IncreaseTicket(3);
        ResultTicket.SetActive(true);

        PopupMenuManager.Instance.ShowNoticePopup("   ", null);
    }


    public void OnClick_OpenTicketAD()
    {
        if (BaseManager.GetInstance() != null)
        {
            // The button sound plays only when a BaseManager instance exists.
            AudioHelper.CreatePlayAudioObject(BaseManager.GetInstance().sfxUIButtonSound3);
        }

        GoogleAdmobManager.Instance.ShowRewarded("Ticket");
    }
}
