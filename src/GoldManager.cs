/*
 * Shows the player's gold total from the user data on a label, refreshing it each time the object
 * is enabled, and on click plays a button sound and opens the gold tab of the shop.
 */
using UnityEngine;

public class GoldManager : MonoBehaviour {
	public UILabel CountLabel;

	private static GoldManager _Instance;

	/// <summary>
	/// Finds the first GoldManager in the scene on first access and caches it; the getter returns
	/// null while none exists.
	/// </summary>
	public static GoldManager Instance {
		get {
            if( _Instance == null ) {
				_Instance = GameObject.FindObjectOfType<GoldManager>();
            }

			return _Instance;
		}
	}

	void OnEnable() {
		UpdateGoldCount();
	}

	public void UpdateGoldCount() {
		int haveGoldCount = GameManager.Instance.UserData.GoldData.HaveGoldCount;

		if( haveGoldCount > 999 ) {
			CountLabel.text =  haveGoldCount.ToString();
		} else {
			CountLabel.text =  haveGoldCount.ToString();
		}
	}

	public void OnClick_OpenShop() {
		AudioHelper.CreatePlayAudioObject( BaseManager.GetInstance().sfxUIButtonSound3 );	
		ShopManager.Instance.ShowShopMenu( (int)GlobalData.ShopType.GOLD );
	}
}
