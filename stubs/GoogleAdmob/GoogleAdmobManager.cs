// Stand-in for the rewarded video ad service: no video plays; a shown video counts as watched to the end.
using System.Collections.Generic;

public class GoogleAdmobManager
{
	public static readonly GoogleAdmobManager Instance = new GoogleAdmobManager();

	private readonly HashSet<string> _CompleteVideos = new HashSet<string>();

	public void ShowRewarded( string tag ) {
		_CompleteVideos.Add( tag );
	}

	public bool GetIsCompleteVideo( string tag ) {
		return _CompleteVideos.Contains( tag );
	}

	public void ClearCompleteVideo() {
		_CompleteVideos.Clear();
	}
}
