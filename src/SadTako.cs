/*
 * When destroyed, stops the coroutine of its assigned RingSquirrel.
 */
using UnityEngine;

public class SadTako : MonoBehaviour
{
	public RingSquirrel Bubble;

	void Start () {

	}
	
	void Update () {
	
	}

	void OnDestroy()
	{
		this.Bubble.StopCorou();
	}
}
