/*
 * Switches off this object's Animator and Animation, or removes the object shortly afterward.
 */
using UnityEngine;

public class DisableAnimator : MonoBehaviour 
{
	
	Animator animator;
	Animation animationA;
	
	void Start () 
	{
		animator = GetComponent<Animator>();
		animationA = gameObject.GetComponent<Animation>();
	}

	public void disableAnimator()
	{			
		if(animator!=null)
			animator.enabled = false;

		if(GetComponent<Animation>() !=null)
			animationA.enabled = false;
	}

	public void Suicide()
	{
		// The object is removed 0.15 seconds later, not at once.
		Destroy(gameObject, 0.15f);
	}
}
