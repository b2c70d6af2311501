/*
 * Keeps one int per stage in 120 slots, loaded from and saved to the JSON store under per-index
 * keys, plus the current stage number. ClearStage only raises a slot, so replaying a stage with a
 * lower result keeps the best one.
 */
using System;
using UnityEngine;


#region --- Class ---
[Serializable]
public class StageData
{
	private int[] _StageInfomation;
	private int _CurStage = 1;

	public StageData() {
	}

	public void Init ()
	{
		_StageInfomation = new int[120];
		_StageInfomation.Initialize();

		for( int i = 0; i < _StageInfomation.Length; i++ ) {
			_StageInfomation[ i ] = GameDataManager.Instance.GetJsonData( "NAME_S_STAGE_DATA_" + i, 0 );
		}
	}

	public void OutputData() {
		for( int i = 0; i < _StageInfomation.Length; i++ ) {
			GameDataManager.Instance.SetJsonData( "NAME_S_STAGE_DATA_" + i, _StageInfomation[ i ] );
		}
	}

	/// <summary>
	/// Init runs here only when the array was never created, such as before the first Init.
	/// </summary>
	public void CheckNullData() {
		if( _StageInfomation == null ) {
			Init();
		}
	}

	public void ClearStage( int stageNum, int starCount ) {
		if( starCount > _StageInfomation[ stageNum ] ) {
			_StageInfomation[ stageNum ] = starCount;
		}
	}

	#region --- Get Set ---
	public int CurStage {
		get { return _CurStage; }
		set { _CurStage = value; }
	}

	public int GetStarCount( int stageNum ) {
		return _StageInfomation[ stageNum ];
	}

    /// <summary>
    /// Reads the same zero-based slot as GetStarCount; UserData converts stage numbers by
    /// subtracting one.
    /// </summary>
    public int GetGoldCount(int stageNum)
    {
        return _StageInfomation[stageNum];
    }
    #endregion
}
#endregion
