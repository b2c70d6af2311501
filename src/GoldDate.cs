/*
 * Holds the gold count in memory, raised by IncreaseGoldCount with no upper bound. OutputData
 * copies it into GameDataManager's dictionary, which reaches PlayerPrefs only when that dictionary
 * is saved.
 */
using System;


#region --- Class ---
[Serializable]
public class GoldDate
{
	private int _HaveGoldCount;

	public void Init( int haveGoldCount ) {
		_HaveGoldCount = haveGoldCount;
	}

	public void IncreaseGoldCount( int count ) {
		_HaveGoldCount += count;
	}

	public void OutputData() {
		GameDataManager.Instance.SetJsonData( KeyName.NAME_S_CUR_GOLD_COUNT.ToString(), _HaveGoldCount );
	}

	#region --- Get Set ---
	public int HaveGoldCount {
		get { return _HaveGoldCount; }
	}
	#endregion
}
#endregion
