/*
 * Holds the player's shop state: stock of three consumable items, which costumes are owned or
 * worn, a package cooldown timestamp and a package-purchased flag. Callers run InitItems,
 * InitPackageMenu and InitCustume before use. OutputData writes the counts, the package flag and
 * the costume states back to GameDataManager's JSON store under the keys the loaders read. The
 * package timestamp lives in PlayerPrefs instead. IsCheckShopItemCount guards a purchase against
 * per-item caps and shows a notice popup when the cap would be passed.
 */
using System;
using UnityEngine;


#region --- Class ---
[Serializable]
public class ShopData
{
	/// <summary>
	/// Default stock of each consumable when no saved value exists; UserData passes it as the load
	/// default in real mode.
	/// </summary>
	public const int _FirstItemAmount = 1;
	/// <summary>
	/// Cap checked only by IsCheckShopItemCount; the Increase methods add without clamping.
	/// </summary>
	private const int _MaxRazerCount = 99;
	private const int _MaxUnFreezeCount = 99;
	private const int _MaxBubbleCount = 99;

	private int _HaveRazerCount;
	private int _HaveUnFreezeCount;
	private int _HaveBubbleCount;

	private int _CurCustume;
	/// <summary>
	/// One state per costume slot. Slot 0 is the default costume, which stays worn unless a saved
	/// slot 1-4 is worn.
	/// </summary>
	private CUSTUME_STATE[] _HaveCustumesState;

	/// <summary>
	/// Time the package menu was last hidden; null when nothing is stored, which CheckPackageTimer
	/// treats as no cooldown.
	/// </summary>
	private DateTime? _PackageCoolPrevTime;
	private bool _IsPurchasePackageItem;

	public ShopData() {
	}

	public void InitItems( int haveRazerCount = 1, int haveUnFreezeCount = 1, int haveBubbleCount = 1, int purchasePackageItem = 0 ) {
		_HaveRazerCount = haveRazerCount;
		_HaveUnFreezeCount = haveUnFreezeCount;
		_HaveBubbleCount = haveBubbleCount;
		// Only a stored 1 counts as purchased; any other value reads as false.
		_IsPurchasePackageItem = ( purchasePackageItem == 1 ) ? true : false;
	}

	public void InitCustume() {
		_HaveCustumesState = new CUSTUME_STATE[ 5 ];
		_HaveCustumesState[ 0 ] = CUSTUME_STATE.NAME_C_CUSTUME_WEAR;

		// Slots 1-4 load their saved state, defaulting to 0 when missing; if several are saved as
		// worn, the last one becomes _CurCustume.
		for( int i = 1; i < 5; i++ ) {
			// The same keys OutputData writes.
			CUSTUME_STATE temp = (CUSTUME_STATE)GameDataManager.Instance.GetJsonData( ( CUSTUME_STATE.NAME_C_CUSTUME_0 + i ).ToString(), 0 );
			_HaveCustumesState[ i ] = temp; 

			if( temp == CUSTUME_STATE.NAME_C_CUSTUME_WEAR ) {
				_CurCustume = i;
				// Once another slot is worn, slot 0 drops from worn to owned, so the default is
				// not also marked worn.
				_HaveCustumesState[ 0 ] = CUSTUME_STATE.NAME_C_CUSTUME_PURCHASE;
			}
		}
	}

	public void InitPackageMenu() {
		if( PlayerPrefs.HasKey( KeyName.NAME_S_P_NEXT_TIME.ToString() ) ) {
			// Reads the string OutputHidePackageTime wrote; DateTime.Parse throws if the stored
			// text is not a date it can read.
			_PackageCoolPrevTime = DateTime.Parse( PlayerPrefs.GetString( KeyName.NAME_S_P_NEXT_TIME.ToString() ) );
		} else {
			_PackageCoolPrevTime = null;
		}
	}

	/// <summary>
	/// Index ranges pick the item: 0-1 the first consumable, 2-3 the second, 4-5 the third, 6-8
	/// tickets checked against TicketData's maximum; any other index passes. Example: holding 98
	/// and buying 2 gives 100 &gt; 99, so it returns false and shows the notice.
	/// </summary>
	public bool IsCheckShopItemCount( int index, int itemCount ) {
		bool ret = false;

		if( 0 <= index && index < 2 ) {
			if( _HaveRazerCount + itemCount <= _MaxRazerCount ) {
				ret = true;
			} else {
				ret = false;
			}
		} else if( 2 <= index && index < 4 ) {
			if( _HaveUnFreezeCount + itemCount <= _MaxUnFreezeCount ) {
				ret = true;
			} else {
				ret = false;
			}
		} else if( 4 <= index && index < 6 ) {
			if( _HaveBubbleCount + itemCount <= _MaxBubbleCount ) {
				ret = true;
			} else {
				ret = false;
			}
		} else if( 6 <= index && index < 9 ) {
			int havTicketCount = TicketManager.Instance.TicketData.HaveCurTicketCount;
			int maxTicketCount = TicketManager.Instance.TicketData.MaxTicketCount;

			if( havTicketCount + itemCount <= maxTicketCount ) {
				ret = true;
			} else {
				ret = false;
			}
		} else {
			ret = true;
		}

		if( !ret ) {
			// The text tag is built from the index, so each index that can fail (0-8) needs its
			// own tag.
			PopupMenuManager.Instance.ShowNoticePopup( LangManager.Instance.GetText_tag( "SELECTMAP_OVERITEM_ITEM" + index ), null );
		}

		return ret;
	}

	public void IncreaseRazerCount( int count ) {
		_HaveRazerCount += count;
	}

	public void IncreaseUnFreezeCount( int count ) {
		_HaveUnFreezeCount += count;
	}

	public void IncreaseBubbleCount( int count ) {
		_HaveBubbleCount += count;
	}

	/// <summary>
	/// Refuses and leaves the stock unchanged when it would drop below zero, so a stock of 0
	/// returns false.
	/// </summary>
	public bool DecreaseRazerCount( int count = 1 ) {
		if( _HaveRazerCount - count < 0 ) {
			return false;
		} else {
			_HaveRazerCount -= count;
			return true;
		}
	}

	public bool DecreaseUnFreezeCount( int count = 1 ) {
		if( _HaveUnFreezeCount - count < 0 ) {
			return false;
		} else {
			_HaveUnFreezeCount -= count;
			return true;
		}
	}

	public bool DecreaseBubbleCount( int count = 1 ) {
		if( _HaveBubbleCount - count < 0 ) {
			return false;
		} else {
			_HaveBubbleCount -= count;
			return true;
		}
	}

	/// <summary>
	/// Demotes the currently worn slot to owned before marking index as worn; an index outside 0-4
	/// throws from the array access.
	/// </summary>
	public void SetCustume( int index ) {
		_HaveCustumesState[ _CurCustume ] = CUSTUME_STATE.NAME_C_CUSTUME_PURCHASE;
		_HaveCustumesState[ index ] = CUSTUME_STATE.NAME_C_CUSTUME_WEAR;

		_CurCustume = index;
	}

	/// <summary>
	/// True while less than a day has passed since the stored time; hidden at 10:00, it stays true
	/// until 10:00 the next day.
	/// </summary>
	public bool CheckPackageTimer() {
		if( _PackageCoolPrevTime == null ) {
			return false;
		} 

		if( _PackageCoolPrevTime != null ) {
			DateTime prevTime = ( (DateTime)_PackageCoolPrevTime ).AddDays( 1 );
			double cool = ( prevTime - DateTime.Now ).TotalSeconds;

			if( cool >= 0 ) {
				return true;
			} else {
				return false;
			} 
		}

		return false;
	}

	/// <summary>
	/// Only fills the JSON store; UserData.OutPutData calls this and then saves the store to disk.
	/// </summary>
	public void OutputData() {
		GameDataManager.Instance.SetJsonData( KeyName.NAME_I_CUR_RAZER_COUNT.ToString(), _HaveRazerCount );
		GameDataManager.Instance.SetJsonData( KeyName.NAME_I_CUR_UNFREEZE_COUNT.ToString(), _HaveUnFreezeCount );
		GameDataManager.Instance.SetJsonData( KeyName.NAME_I_CUR_BUBBLE_COUNT.ToString(), _HaveBubbleCount );
		GameDataManager.Instance.SetJsonData( KeyName.NAME_I_CUR_PURCHASE_PACKAGE_ITEM.ToString(), ( _IsPurchasePackageItem ) ? 1 : 0 );

		for( int i = 0; i < _HaveCustumesState.Length; i++ ) {
			GameDataManager.Instance.SetJsonData( ( CUSTUME_STATE.NAME_C_CUSTUME_0 + i ).ToString(), (int)_HaveCustumesState[ i ] );
		}
	}

	public void OutputHidePackageTime() {
		// Saved as DateTime.Now.ToString(), which InitPackageMenu parses back with DateTime.Parse
		// under the current culture.
		PlayerPrefs.SetString( KeyName.NAME_S_P_NEXT_TIME.ToString(), DateTime.Now.ToString() );

		_PackageCoolPrevTime = DateTime.Now;
	}

	#region --- Get Set ---
	public int HaveRazerCount {
		get { return _HaveRazerCount; } 
	}

	public int HaveUnFreezeCount {
		get { return _HaveUnFreezeCount; } 
	}

	public int HaveBubbleCount {
		get { return _HaveBubbleCount; } 
	}

	public int CurCustume {
		get { return _CurCustume; } 
	}

	/// <summary>
	/// Returns the live array, so changes made by callers alter this object's state.
	/// </summary>
	public CUSTUME_STATE[] HaveCustumesState {
		get { return _HaveCustumesState; } 
	}

	public bool IsPurchasePackageItem {
		get { return _IsPurchasePackageItem; } 
		set { _IsPurchasePackageItem = value; }
	}
	#endregion
}
#endregion
