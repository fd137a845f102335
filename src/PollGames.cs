/*
 * Counts the entries in a remote XML list and stores the count in PlayerPrefs. If the count grew
 * since the last stored value, it enables the attached Text. A failed download or a first run
 * leaves the Text as it was.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using UnityEngine.UI;

public class PollGames : MonoBehaviour 
{
	[SerializeField]
	private string url;

	// Use this for initialization
	IEnumerator Start () 
	{
		
		WWW www = new WWW(url);

		yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(www.text);
		
		XmlNode doc = xmlDoc.ChildNodes[0];
		
		int numGames = 0;
		foreach (XmlNode node in doc.ChildNodes)
		{
			numGames++;
		}
		
		if (PlayerPrefs.HasKey("NumGames"))
		{
			int lastGames = PlayerPrefs.GetInt("NumGames");
			
			if (numGames > lastGames)
			{
				PlayerPrefs.SetInt("NumGames", numGames);
				GetComponent<Text>().enabled = true;
			}
			
			// A smaller list lowers the stored count, so a later increase is detected again.
			if (numGames < lastGames)
			{
				PlayerPrefs.SetInt("NumGames", numGames);
			}
		}
		else
		{
			PlayerPrefs.SetInt("NumGames", numGames);
		}

		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		
		
	}
}
