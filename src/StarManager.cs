/*
 * Shows the player's star total from the user data on a label, refreshing it whenever the object
 * is enabled, and on click plays a button sound and opens the star tab of the shop.
 */
using UnityEngine;

public class StarManager : MonoBehaviour {
	public UILabel CountLabel;

	private static StarManager _Instance;

	public static StarManager Instance {
		get {
            if( _Instance == null ) {
				_Instance = GameObject.FindObjectOfType<StarManager>();
            }

			return _Instance;
		}
	}

	void OnEnable() {
		UpdateStarCount();
	}

	public void UpdateStarCount() {
		int haveStarCount = GameManager.Instance.UserData.StarData.HaveStarCount;

		// Above 999 a plus sign is appended after the full number, so 1234 shows as "X 1234+".
		if( haveStarCount > 999 ) {
			CountLabel.text = "X " +  haveStarCount.ToString() + "+";
		} else {
			CountLabel.text = "X " +  haveStarCount.ToString();
		}
	}

	public void OnClick_OpenShop() {
		AudioHelper.CreatePlayAudioObject( BaseManager.GetInstance().sfxUIButtonSound3 );	
        ShopManager.Instance.ShowShopMenu((int)GlobalData.ShopType.STAR);
	}
}
