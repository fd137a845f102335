/*
 * Flips a panel around Y every two seconds, each flip a one-second rotation that swaps the front
 * and back images. At start it downloads an XML list of icon files, fetches each one and turns
 * them into sprites. After each flip the hidden image gets the next sprite, cycling through the
 * list. Until every download has finished, flips keep the existing images.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

public class FlipPanel : MonoBehaviour 
{
	private Quaternion start;
	private Quaternion target;
	private Vector3 targetVector;
	
	bool lerping;
	private float timer;
	
	[SerializeField]
	private Image frontImage;
	[SerializeField]
	private Image backImage;
	
	List<Texture2D> textures;
	List<Sprite> sprites;
	private int count;

	// Use this for initialization
	void Start () 
	{
		start = transform.rotation;
		targetVector = new Vector3(0.0f, 180.0f, 0.0f);
		target = Quaternion.Euler(targetVector);
		
		StartCoroutine("Load");
	}
	
	IEnumerator Load()
	{
		WWW www = new WWW("http://vps.promo.example/Icons.xml");
		
		yield return www;
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(www.text);
		
		textures = new List<Texture2D>();
		sprites = new List<Sprite>();
		
		XmlNode doc = xmlDoc.ChildNodes[0];
		
		foreach (XmlNode node in doc.ChildNodes)
		{
			WWW loadImage = new WWW("http://vps.promo.example/" + node.InnerText);
			yield return loadImage;
			textures.Add(loadImage.texture);
		}
		
		foreach (var tex in textures)
		{
			sprites.Add(Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), Vector2.zero));
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (lerping)
		{
			timer += Time.deltaTime;
				
			
			// timer goes from 0 to 1 over one second, taking the rotation from start to target.
			// Quaternion.Lerp clamps a value above 1.
			transform.rotation = Quaternion.Lerp(start, target, timer);
			
			if (timer >= 1.0f)
			{
				
				timer = 0.0f;
				// The += also stores the new angle, so targets go 180, 360, 540 and each flip is
				// half a turn past the last.
				targetVector = new Vector3(0.0f, targetVector.y += 180.0f, 0.0f);
				
				
				start = transform.rotation;
				target = Quaternion.Euler(targetVector);
					
				lerping = false;
				
				
				Image tempImage = backImage;
				backImage = frontImage;
				frontImage = tempImage;
				
				// sprites is null before Load runs and empty until every texture has arrived,
				// because the sprites are made only after the last download.
				if (sprites != null && sprites.Count > 0)
				{
					backImage.sprite = sprites[count];
					count++;
					
					if (count >= sprites.Count)
						count = 0;
				}
			}
		}
		else
		{
			timer += Time.deltaTime;
			
			if (timer >= 2.0f)
			{
				lerping = true;
				timer = 0.0f;
			}
		}
	}
}
