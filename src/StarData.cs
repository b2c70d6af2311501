using System;


#region --- Class ---
[Serializable]
public class StarData
{
	private int _HaveStarCount;

	public void Init( int haveStarCount ) {
		_HaveStarCount = haveStarCount;
	}

	/// <summary>
	/// Returns false and keeps the count when fewer stars are held than asked.
	/// </summary>
	public bool DecreaseStarCount( int count ) {
		if( _HaveStarCount < count ) {
			return false;
		}

		_HaveStarCount -= count;
		return true;
	}

	public void OutputData() {
		GameDataManager.Instance.SetJsonData( KeyName.NAME_S_CUR_STAR_COUNT.ToString(), _HaveStarCount );
	}

	#region --- Get Set ---
	public int HaveStarCount {
		get { return _HaveStarCount; }
	}
	#endregion
}
#endregion
