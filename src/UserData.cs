/*
 * Gathers the player's saved state: star, gold, ticket, shop and stage objects, collection counts,
 * story flags and several GameManager static flags. Init loads everything from GameDataManager's
 * JSON store, with larger starting amounts when GameManager.IsRealMode is false. OutPutData writes
 * it all back and flushes both the JSON store and PlayerPrefs. Stage results use 1-based stage
 * numbers shifted to StageData's 0-based slots. UpdateNotice schedules a daily local notification
 * at the hour held in _CallTime.
 */
using System;
using UnityEngine;


#region --- Resource ---
[Serializable]
public class UserData
{
	/// <summary>
	/// Hour of day, 24-hour clock, at which UpdateNotice aims the daily notification.
	/// </summary>
	private int _CallTime = 19;
	private DateTime _UserPrevTime;
	/// <summary>
	/// One counter per group of ten stages, held at 99 at most by SetCollectionCount.
	/// </summary>
	private int[] _CollectionCounts = new int[ 12 ];
	/// <summary>
	/// One entry per position in UIStoryManager._StartStoryIndex; 0 means that story has not been
	/// marked as started.
	/// </summary>
	private int[] _StartStoryState = new int[ 15 ];
	private int _EndStoryState;

	private StarData _StarData = new StarData();
	private GoldDate _GoldData = new GoldDate();
    private TicketData _TicketData = new TicketData();
	private ShopData _ShopData = new ShopData();
	private StageData _StageData = new StageData();
	private DateTime _DataTime;
	
	private Color _Color = Color.black;

	public UserData() {
	}

	// Initialize Data to Player Prefs
	public void Init() {
		_CollectionCounts.Initialize();
		_StartStoryState.Initialize();

		// InitOtherData runs last: it uses _StageData.CurStage as the default for the saved stage
		// and sets the ticket data's PrevTime after InitTicketData has run.
		InitStarData();	
		InitGoldData();
		InitTicketData();
		InitShopData();
		InitStageData();
		InitOtherData();
	}

	private void InitStarData() {
		// Outside real mode a missing key starts at 500 instead of 0; the other loaders follow the
		// same pattern.
		if( GameManager.IsRealMode ) {
			_StarData.Init( GameDataManager.Instance.GetJsonData( KeyName.NAME_S_CUR_STAR_COUNT.ToString(), 0 ) );
		} else {
			_StarData.Init( GameDataManager.Instance.GetJsonData( KeyName.NAME_S_CUR_STAR_COUNT.ToString(), 500 ) );

		}
	}

	private void InitGoldData() {
		if( GameManager.IsRealMode ) {
			_GoldData.Init( GameDataManager.Instance.GetJsonData( KeyName.NAME_S_CUR_GOLD_COUNT.ToString(), 0 ) );
		} else {           
			_GoldData.Init( GameDataManager.Instance.GetJsonData( KeyName.NAME_S_CUR_GOLD_COUNT.ToString(), 500 ) );
		}
	}

	private void InitTicketData() {
		if( GameManager.IsRealMode ) {
			_TicketData.Init( GameDataManager.Instance.GetJsonData( KeyName.NAME_T_CUR_TICKET_COUNT.ToString(), 9 ), GameDataManager.Instance.GetJsonData( KeyName.NAME_T_CUR_TIMER.ToString(), 0 ), false ); // 현재 티켓 9개로, 타이머 설정 x
		} else {
			_TicketData.Init( GameDataManager.Instance.GetJsonData( KeyName.NAME_T_CUR_TICKET_COUNT.ToString(), 500 ), GameDataManager.Instance.GetJsonData( KeyName.NAME_T_CUR_TIMER.ToString(), 0 ), false );
		}
	}

	private void InitShopData() {
		if( GameManager.IsRealMode ) {
			_ShopData.InitItems( GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_RAZER_COUNT.ToString(), ShopData._FirstItemAmount ), GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_UNFREEZE_COUNT.ToString(), ShopData._FirstItemAmount ),  GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_BUBBLE_COUNT.ToString(), ShopData._FirstItemAmount ), GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_PURCHASE_PACKAGE_ITEM.ToString(), 0 ) );
		} else {
			_ShopData.InitItems( GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_RAZER_COUNT.ToString(), 50 ), GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_UNFREEZE_COUNT.ToString(), 50 ),  GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_BUBBLE_COUNT.ToString(), 50 ), GameDataManager.Instance.GetJsonData( KeyName.NAME_I_CUR_PURCHASE_PACKAGE_ITEM.ToString(), 0 ) );
		}

		// The package cooldown and costume states load after the item counts; InitCustume reads
		// its own keys from the same store.
		_ShopData.InitPackageMenu();
		_ShopData.InitCustume();
	}

	private void InitStageData() {
		_StageData.Init();

		DateTime.Parse( GameDataManager.Instance.GetJsonData( KeyName.NAME_U_CUR_USER_TIME.ToString(), DateTime.Now.ToString() ) );
	}

	private void InitOtherData() {
		// A missing user time defaults to now, so a first launch starts the ticket clock at the
		// current moment. Parsing expects the DateTime.Now.ToString() text that OutPutData writes.
		_UserPrevTime = DateTime.Parse( GameDataManager.Instance.GetJsonData( KeyName.NAME_U_CUR_USER_TIME.ToString(), DateTime.Now.ToString() ) );
		CurStage = GameDataManager.Instance.GetJsonData( KeyName.NAME_S_CUR_STAGE.ToString(), _StageData.CurStage );

		SetTime( _UserPrevTime );

		GameManager.UseCounting = GameDataManager.Instance.GetJsonData( KeyName.NAME_G_USE_ITEM_COUNT.ToString(), 0 );
		GameManager.IsPurchaseItem = ( GameDataManager.Instance.GetJsonData( KeyName.NAME_G_PURCHASE_ITEM.ToString(), 0 ) == 1 ) ? true : false;
		// The stored value is inverted: 0 or missing means first user, and OutPutData writes 1
		// once IsFirstUser is false.
		GameManager.IsFirstUser = ( GameDataManager.Instance.GetJsonData( KeyName.NAME_U_FIRST_USER.ToString(), 0 ) == 0 ) ? true : false;
		// A missing key reads as 1, so a fresh install starts with IsFirstIntro true.
		GameManager.IsFirstIntro = ( GameDataManager.Instance.GetJsonData( KeyName.NAME_U_FIRST_INTRO.ToString(), 1 ) == 1 ) ? true : false;

		for( int i = 0; i < _CollectionCounts.Length; i++ ) {
			_CollectionCounts[ i ] = GameDataManager.Instance.GetJsonData( KeyName.NAME_C_COUNTS.ToString() + i, 0 );
		}

		for( int i = 0; i < _StartStoryState.Length; i++ ) {
			_StartStoryState[ i ] = GameDataManager.Instance.GetJsonData( KeyName.NAME_S_STATES.ToString() + i, 0 );
		}

		_EndStoryState = GameDataManager.Instance.GetJsonData( KeyName.NAME_E_STATES.ToString(), 0 );
	}

	public void CheckNullData() {
		_StageData.CheckNullData();
	}

	public void SetTime( DateTime time ) {
		_TicketData.PrevTime = time;
	}

	public void PurchaseCustume( int index ) {
		_ShopData.SetCustume( index );

		GameDataManager.Instance.StartSavingGameData( false );
	}

	public void SetCustume( int index ) {
		_ShopData.SetCustume( index );
	}

	public void Update() {
		CheckNullData();
		UpdateAchievement();
	}

	/// <summary>
	/// Delay until the next _CallTime o'clock. Before that hour, the delay is the time left today:
	/// at 17:30, ts is -5400 s, giving 5400 s.
	/// </summary>
	public void UpdateNotice() {
		// year, month, day 받아올시 24:00 시 통과 방지 
		_DataTime = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _CallTime, 0, 0 );

		TimeSpan ts = DateTime.Now - _DataTime;
		int calTime = 0;

		// 오후 7:00 이후 -> 다음날
		if( ts.TotalSeconds > 0 ) {
			// After 19:00 the delay runs to 19:00 the next day. Example: at 21:45, 86400 - 9900 =
			// 76500 s.
			calTime = ( 60 * 60 * 24 ) - (int)ts.TotalSeconds;

			if( calTime < 10 ) {
				calTime = 10;
			}
		} else { // 오후 7:00 전 -> 당일
			calTime = Math.Abs( (int)ts.TotalSeconds );
		}

		Debug.Log( "Output" );

		// After the first delay the notification repeats every 24 h (86400 s) under id 1.
		LocalNotification.SendRepeatingNotification( 1, calTime, 24 * 3600, "구해줘요", "타코야키들을 구출할 시간이에요.", _Color, true, true, true, "app_icon" );
	}

	// * 게임 종료시 반드시 호출 되어야 함
	// 데이터 저장 시점 -> Save, 전환, Scene 변환
	public void OutPutData() {
		// Any exception is only logged; a failure partway leaves later keys unwritten and skips
		// both flushes below.
		try
		{
			_StarData.OutputData();
			_GoldData.OutputData();
			_TicketData.OutputData();
			_StageData.OutputData();
			_ShopData.OutputData();

			GameManager.Instance.OutputGameData(); // Dynamic Instantiate Class 이므로 별도 Output

			// The current stage and the save time are written here rather than by the sub-objects;
			// on the next load InitOtherData reads this time back as the ticket PrevTime.
			GameDataManager.Instance.SetJsonData( KeyName.NAME_S_CUR_STAGE.ToString(), _StageData.CurStage );

			GameDataManager.Instance.SetJsonData( KeyName.NAME_U_CUR_USER_TIME.ToString(), DateTime.Now.ToString() );
			
			GameDataManager.Instance.SetJsonData( KeyName.NAME_G_USE_ITEM_COUNT.ToString(), GameManager.UseCounting );
			GameDataManager.Instance.SetJsonData( KeyName.NAME_G_PURCHASE_ITEM.ToString(), ( GameManager.IsPurchaseItem ) ? 1 : 0 );
			GameDataManager.Instance.SetJsonData( KeyName.NAME_U_FIRST_USER.ToString(), ( GameManager.IsFirstUser ) ? 0 : 1 );

            GameDataManager.Instance.SetJsonData( KeyName.NAME_U_FIRST_INTRO.ToString(), ( GameManager.IsFirstIntro ) ? 0 : 0 );

			for( int i = 0; i < _CollectionCounts.Length; i++ ) {
				GameDataManager.Instance.SetJsonData( KeyName.NAME_C_COUNTS.ToString() + i.ToString(), _CollectionCounts[ i ] );
			}

			for( int i = 0; i < _StartStoryState.Length; i++ ) {
				GameDataManager.Instance.SetJsonData( KeyName.NAME_S_STATES.ToString() + i.ToString(), _StartStoryState[ i ] );
			}

			GameDataManager.Instance.SetJsonData( KeyName.NAME_E_STATES.ToString(), _EndStoryState );

			// Flushes the JSON store, then PlayerPrefs, which SoundData and ShopData's package
			// timestamp also write to.
			GameDataManager.Instance.SaveJsonDataToClient();
			PlayerPrefs.Save();
		}
		catch( Exception e1 )
		{
			Debug.Log( e1 );
		}
	}

	public void UpdateAchievement() {
		// Runs on every Update, so the unlock calls repeat each time while 200 stars or 50 tickets
		// are held.
		if( StarData.HaveStarCount >= 200 ) {
			Singleton<GPGSManager>.Instance.UnlockAchievement( com.velmevel.takoyaki._HaveStarAmout_200 );
		}

		if( TicketData.HaveCurTicketCount >= 50 ) {
			Singleton<GPGSManager>.Instance.UnlockAchievement( com.velmevel.takoyaki._TicketKing );
		}
	}

	#region --- Get Set ---
	public StarData StarData {
		get { return _StarData; }
		set { _StarData = value; }
	}

	public GoldDate GoldData {
		get { return _GoldData; }
		set { _GoldData = value; }
	}

	public TicketData TicketData {
		get { return _TicketData; }
		set { _TicketData = value; }
	}

	public ShopData ShopData {
		get { return _ShopData; }
		set { _ShopData = value; }
	}

	public StageData StageData {
		get { return _StageData; }
		set { _StageData = value; }
	}
		
	public DateTime UserPrevTime {
		get { return _UserPrevTime; }
		set { _UserPrevTime = value; }
	}

	public int CurStage {
		get { return _StageData.CurStage; }
		set { _StageData.CurStage = value; }
	}

	public int CurCustume {
		get { return _ShopData.CurCustume; } 
	}

	/// <summary>
	/// Stage numbers are 1-based, so stage 1 maps to slot 0.
	/// </summary>
	public void SetStarCount( int stageNum, int starCount ) {
		_StageData.ClearStage( stageNum - 1, starCount );
	}

    public int GetStarCount(int stageNum)
    {
        return _StageData.GetStarCount(stageNum - 1);
    }

    /// <summary>
    /// Writes the same slot as SetStarCount through ClearStage, which keeps the larger of the two
    /// values.
    /// </summary>
    public void SetGoldCount(int stageNum, int GoldCount)
    {
        _StageData.ClearStage(stageNum - 1, GoldCount);
    }

    public int GetGoldCount(int stageNum)
    {
        return _StageData.GetGoldCount(stageNum - 1);
    }

	public CUSTUME_STATE[] HaveCustumesState {
		get { return _ShopData.HaveCustumesState; }
	}

	// 컬랙션 내 해당 스테이지의 몬스터 수
	public void SetCollectionCount( int curStageLevel ) {
		// Ten stages per counter: stage 35 gives (35 - 1) / 10 = 3.
		int index = ( curStageLevel - 1 ) / 10;

		if( _CollectionCounts [ index ] >= 99 ) {
			_CollectionCounts [ index ] = 99;
		} else {
			_CollectionCounts[ index ]++;
		}
	}

	/// <summary>
	/// Returns the live array, so callers' edits change the saved counts.
	/// </summary>
	public int[] GetCollectionCounts() {
		return _CollectionCounts;
	}
		
	/// <summary>
	/// Returns the position of level in UIStoryManager._StartStoryIndex, or that array's length
	/// when level is absent.
	/// </summary>
	private int GetStoryStartIndex( int level ) {
		int index = 0;
		for( ; index < UIStoryManager._StartStoryIndex.Length; index++ ) {
			if( UIStoryManager._StartStoryIndex[ index ] == level ) {
				break;
			}
		}

		return index;
	}

	public bool GetStoryStartState( int level ) {
		int index = GetStoryStartIndex( level );
		// An index past _StartStoryState, as for a level missing from the story list, reads as
		// true.
		if( index >= _StartStoryState.Length ) {
			return true;
		}

		if( _StartStoryState[ index ] == 0 ) {
			return false;
		}

		return true;
	}

	public void SetStoryStartState( int level ) {
		// Counts up instead of setting 1; GetStoryStartState only tests for a nonzero value.
		_StartStoryState[ GetStoryStartIndex( level ) ]++;
	}

	public bool GetStoryEndState( int level ) {
		if( _EndStoryState == 0 ) {
			return false;
		}

		return true;
	}

	public void SetStoryEndState() {
		_EndStoryState = 1;
	}
	#endregion
}
#endregion
