/*
 * Slides a menu bar between two heights. A button toggles the direction and turns the arrow image,
 * and Update moves the bar at a fixed speed until it is clamped at the top or bottom. Start sets
 * both labels to the same localized text.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public Transform tr_MenuBar;
	public Transform tr_UPDownImage;
	private bool b_ButtonUp=false;
	private float f_UpDownSpeed=500f;
    private TweenPosition Uptween;

    public UILabel MenuLabel;
    public UILabel MunuLabel_back;
	
    void Start()
    {
        MenuLabel.text = LangManager.Instance.GetText_tag("MAPSELECT_MENU");
        MunuLabel_back.text = LangManager.Instance.GetText_tag("MAPSELECT_MENU"); 
    }
	void Update () 
	{
		if (b_ButtonUp) 
		{
			// At 500 units per second, moving from -104 to 40 (144 units) takes about 0.29 s.
			// Overshoot in the last frame is snapped to the limit by the else branch.
			if (tr_MenuBar.localPosition.y < 40f) 
			{
				tr_MenuBar.localPosition += new Vector3 (0f, Time.deltaTime * f_UpDownSpeed, 0f);
			} 
			else 
			{
				tr_MenuBar.localPosition = new Vector3(tr_MenuBar.localPosition.x, 40f, tr_MenuBar.localPosition.z);
			}
		}
		else 
		{
			if (tr_MenuBar.localPosition.y > -104f) 
			{
				tr_MenuBar.localPosition -= new Vector3 (0f, Time.deltaTime * f_UpDownSpeed, 0f);
			} 
			else 
			{
				tr_MenuBar.localPosition = new Vector3(tr_MenuBar.localPosition.x, -104f, tr_MenuBar.localPosition.z);
			}
		}
	}
	public void MenuBarUp()
	{
		// Toggling mid-slide reverses the bar from its current height.
		b_ButtonUp = !b_ButtonUp;
		tr_UPDownImage.Rotate (new Vector3 (0f, 0f, 180f), Space.Self);
	}
	
}
