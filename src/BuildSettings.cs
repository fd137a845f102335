/*
 * Copies the options set in the inspector into static fields on the first Awake only, so any
 * script can read the store links, the category and the free-version flag. Later instances change
 * nothing. The category indexes both link arrays, and a free build takes its paid link from the
 * next Android entry.
 */
using UnityEngine;

public class BuildSettings : MonoBehaviour 
{
	static private bool initialized = false;
	
	void Awake()
	{
		if (initialized)
			return;
		
		initialized = true;
		
		freeVersion = isFree;
		cat = category;
		trueCat = trueCategory;
		
		iOSLink = "http://itunes.apple.com/app/id" + storeLinksIOS[category];
		androidLink = "https://play.google.com/store/apps/details?id=" + storeLinksAndroid[category];
		link = "market://details?id=" + storeLinksAndroid[category];
		
		// A free build needs an entry at category+1 in storeLinksAndroid, or this index is out of
		// range.
		if (isFree)
			paidLink = "market://details?id=" + storeLinksAndroid[category+1];
	}
	
	
	
	static public int cat;
	static public int trueCat;
	static public string link;
	static public string iOSLink;
	static public string androidLink;
	static public string paidLink;
	static public bool freeVersion;

	
	[SerializeField]
	private int category;
	[SerializeField]
	private int trueCategory;
	
	[SerializeField]
	private string[] storeLinksIOS;
	[SerializeField]
	private string[] storeLinksAndroid;
	[SerializeField]
	private bool isFree;
}
