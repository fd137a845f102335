/*
 * Sets the Text from an array indexed by the SystemLanguage enum value, then strips the newlines.
 */
using UnityEngine;

public class LocalizedText : MonoBehaviour 
{
	[SerializeField]
	private string[] texts;
	
	void Start()
	{
		GetComponent<UnityEngine.UI.Text>().text = texts[(int)Application.systemLanguage]; 
		GetComponent<UnityEngine.UI.Text>().text = GetComponent<UnityEngine.UI.Text>().text.Replace(System.Environment.NewLine, string.Empty);
	}
}
