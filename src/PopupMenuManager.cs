/*
 * Shows a notice panel with a text and keeps a callback, which OnClick_Close runs after hiding the
 * panel. Instance finds the scene's component on first use.
 */
using System;
using UnityEngine;

public class PopupMenuManager : MonoBehaviour {
	public GameObject NoticePopup;
	public UILabel NoticeLabel;

	private static PopupMenuManager _Instance;

	private Action _CloseCallback;

	public static PopupMenuManager Instance {
		get {
			if( _Instance == null ) {
				_Instance = GameObject.FindObjectOfType<PopupMenuManager>();
			}

			return _Instance;
		}
	}

	public void ShowNoticePopup( string text, Action closeCallback ) {
		NoticeLabel.text = text;
		// A second notice before closing replaces the earlier callback, so only the latest one
		// runs; null means none.
		_CloseCallback = closeCallback;
		NoticePopup.SetActive( true );
	}

	public void OnClick_Close() {
		NoticePopup.SetActive( false );

		if( _CloseCallback != null ) {
			_CloseCallback();
		}
	}
}
