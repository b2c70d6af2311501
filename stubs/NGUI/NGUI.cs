// Stand-in for the NGUI kit: only the widgets and calls the game uses. Nothing is drawn; host/ prints
// what the widgets hold.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

// Lays its children out in a column, cellHeight apart.
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 140;

	public void Reposition() {
		int i = 0;
		foreach( GameObject child in gameObject.Children() ) child.transform.localPosition = new Vector3( 0, -cellHeight * i++, 0 );
	}
}

public class TweenPosition : MonoBehaviour { }

public static class NGUITools
{
	// An active copy of the prefab under parent.
	public static GameObject AddChild( GameObject parent, GameObject prefab ) {
		GameObject child = Object.Instantiate( prefab );
		child.name = prefab.name;
		child.transform.parent = parent.transform;
		child.SetActive( true );
		return child;
	}
}
