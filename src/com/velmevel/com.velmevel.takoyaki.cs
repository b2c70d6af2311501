/*
 * Holds compile-time string constants naming achievement and leaderboard identifiers, so calling
 * code can refer to each identifier by a member name instead of repeating the literal.
 */
namespace com.velmevel
{
	/// <summary>
	/// Being const, each value is copied into callers at compile time, so code in other assemblies
	/// keeps the old string until it is rebuilt.
	/// </summary>
	static public class takoyaki {
		
		public const string _AdvertiseKing = "ACHIEVEMENT_ID_ADVERTISE_KING";
		public const string _UseFristItem = "ACHIEVEMENT_ID_USE_FIRST_ITEM";
		public const string _ClearStageLevel60 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_60";
		/// <summary>
		/// Only this constant and _LeaderBoardStageCount hold leaderboard identifiers; the other
		/// fifteen hold achievement identifiers.
		/// </summary>
		public const string _Leaderboard_EndlessRanking = "LEADERBOARD_ID_ENDLESS_RANKING";
		public const string _UseItemCount_3 = "ACHIEVEMENT_ID_USE_ITEM_COUNT_3";
		public const string _TicketKing = "ACHIEVEMENT_ID_TICKET_KING";
		public const string _BreakFirstBubble = "ACHIEVEMENT_ID_BREAK_FIRST_BUBBLE";
		public const string _ClearStageLevel40 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_40";
		public const string _ClearStageLevel110 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_110";
		public const string _ClearStageLevel30 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_30";
		public const string _ClearStageLevel90 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_90";
		public const string _HaveStarAmout_200 = "ACHIEVEMENT_ID_HAVE_STAR_AMOUNT_200";
		public const string _ClearStageLevel3 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_3";
		public const string _ClearStageLevel20 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_20";
		public const string _LeaderBoardStageCount = "LEADERBOARD_ID_STAGE_COUNT";
		public const string _FirstRangking = "ACHIEVEMENT_ID_FIRST_RANKING";
		public const string _ClearStageLevel9 = "ACHIEVEMENT_ID_CLEAR_STAGE_LEVEL_9";
	}
}
