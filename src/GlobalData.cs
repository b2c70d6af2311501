/// <summary>
/// Shared enums plus the current language, whose value indexes LangManager's three-text arrays.
/// </summary>
public static class GlobalData
{
	public enum ShopType { STAR, GOLD }

	public enum Language { KOR, ENG, JPN }

	public static Language CurLanguage = Language.ENG;
}
