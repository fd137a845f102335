/*
 * Deactivates its object at Start if a flagged check fails: a free-only object in a paid build, or
 * a category other than BuildSettings.trueCat.
 */
using UnityEngine;

public class DisableIf : MonoBehaviour 
{
	[SerializeField]
	private bool enableIfFree;
	[SerializeField]
	private bool enableIfCategory;
	[SerializeField]
	private int category;

	// Use this for initialization
	void Start () 
	{
		if (enableIfFree && !BuildSettings.freeVersion)
		{
			gameObject.SetActive(false);
		}
		
		if (enableIfCategory && category != BuildSettings.trueCat)
		{
			gameObject.SetActive(false);
		}
	}
}
