/*
 * Stops every coroutine on this behaviour, such as the bubble's bobbing.
 */
using UnityEngine;

public class RingSquirrel : MonoBehaviour {
	public void StopCorou() {
		StopAllCoroutines();
	}
}
