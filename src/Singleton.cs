/// <summary>
/// Gives each T one shared instance, made with new T() on the first Instance read.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T _Instance;

	public static T Instance {
		get {
			if( _Instance == null ) {
				_Instance = new T();
			}

			return _Instance;
		}
	}
}
