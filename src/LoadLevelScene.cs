/// <summary>
/// Scene indices, named after the BaseManager methods that start each scene's music.
/// </summary>
public enum LoadLevelScene
{
	InitTitle = 0,
	InitSelectMap = 1,
	InitInGame = 2,
}
