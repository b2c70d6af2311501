// Stand-in for the games service: unlocked achievements are recorded here and logged the first time.
using System.Collections.Generic;
using UnityEngine;

public class GPGSManager
{
	public readonly HashSet<string> UnlockedAchievements = new HashSet<string>();

	public void UnlockAchievement( string id ) {
		if( UnlockedAchievements.Add( id ) ) {
			Debug.Log( "Achievement unlocked: " + id );
		}
	}
}
