public class UIStoryManager
{
	// Stages that open with a story.
	public static int[] _StartStoryIndex = { 1, 9, 17, 25, 33, 41, 49, 57, 65, 73, 81, 89, 97, 105, 113 };
}
