/*
 * Downloads a games list as XML and builds one GameIcon prefab for each entry, stacked downward
 * under this object. The player drags the stack vertically. On release, the stack moves with an
 * eased motion to the position set by the icon nearest the camera. A failed download shows a
 * connection message and destroys this object. A successful one destroys the message object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class MoreGames : MonoBehaviour 
{
	[SerializeField]
	private GameObject gameprefab;
	
	[SerializeField]
	private GameObject text;
	
	private List<GameObject> frames;
	
	private Vector3 mousePos;
	private Vector3 oldMousePos;
	
	private float snaptarget;
	private float oldpos;
	private float timer;
	private float minDist;

	private bool snap;
	private bool snapping;
	
	[SerializeField]
	private float snapSpeed = 3.0f;
	
	// Use this for initialization
	IEnumerator  Start () 
	{
		frames = new List<GameObject>();
		
		WWW www = new WWW("http://vps.promo.example/games.xml");
		
		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			Destroy(text);
		}
		else
		{
			text.GetComponent<TextMesh>().text = "Please check your connection.";
			
			Destroy(gameObject);
			yield break;
		}
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(www.text);
		
		// ChildNodes[0] is used as the root, so a leading XML declaration or comment would be
		// taken instead of the list.
		XmlNode doc = xmlDoc.ChildNodes[0];
		
		int i = 0;
	
		// parse the xml
		foreach (XmlNode node in doc.ChildNodes)
		{
			Game game = new Game();

			// Unknown child elements are ignored, and a missing one leaves that Game field unset.
			foreach (XmlNode val in node.ChildNodes)
			{
				if (val.LocalName == "name")
				{
					game.name = val.InnerText;
				}
				
				if (val.LocalName == "androidurl")
				{
					game.androidurl = val.InnerText;
				}
				
				if (val.LocalName == "iosurl")
				{
					game.iosurl = val.InnerText;
				}

				if (val.LocalName == "icon")
				{
					game.iconurl = val.InnerText;
				}
				
			}

			
			// instantiate the prefab for each game and set its position
			GameObject frame = Instantiate(gameprefab);
			
			frame.GetComponent<GameIcon>().game = game;
			
			// i counts down from 0, so frames sit at y 0, -h, -2h, where h is the collider height
			// times the scale. For example, height 2 at scale 1.5 puts the third frame at -6.
			frame.transform.position = new Vector3(0.0f, frame.GetComponent<BoxCollider2D>().size.y * i * frame.transform.localScale.y);
			frame.transform.parent = transform;
			
			frames.Add(frame);
			i--;
		}
		
		mousePos = Vector3.zero;
		oldMousePos = Vector3.zero;
		
		oldpos = transform.position.x;
	
		
	}
	
	void Update()
	{
		// dragging
		if (Input.GetMouseButtonDown(0))
		{
			snap = false;
			snapping = false;
			// Only y is tracked, so each frame the drag moves the stack by the world-space
			// vertical change of the pointer.
			oldMousePos.y = Input.mousePosition.y;
		}
		
		if (Input.GetMouseButton(0))
		{
			mousePos.y = Input.mousePosition.y;
			
			
			Vector3 firstPos = Camera.main.ScreenToWorldPoint(mousePos);
			Vector3 secondPos = Camera.main.ScreenToWorldPoint(oldMousePos);
			
			transform.Translate(firstPos - secondPos);
			
			oldMousePos.y = Input.mousePosition.y;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			snap = true;
		}
		
		// go to a specific game icon
		if (snap)
		{
			// Finds the frame nearest the camera and keeps its local y. The stack then moves to
			// -snaptarget to cancel that offset. Until the download ends frames is empty, so
			// snaptarget keeps its last value.
			minDist = Mathf.Infinity;
			for (int i = 0; i < frames.Count; i++)
			{
				if (Vector3.Distance(frames[i].transform.position, Camera.main.transform.position) < minDist)
				{
					snaptarget = frames[i].transform.localPosition.y;
					minDist = Vector3.Distance(frames[i].transform.position, Camera.main.transform.position);
				}
			}

			snap = false;
			snapping = true;
			// The snap runs from oldpos to -snaptarget while timer goes from 0 to 1, which takes
			// 1/snapSpeed seconds: a third of a second by default.
			oldpos = transform.position.y;
			timer = 0.0f;
		}
			
		if (snapping)
		{
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(oldpos, -snaptarget, Mathf.SmoothStep(0.0f, 1.0f, timer)));
			
			timer += Time.deltaTime * snapSpeed;
			
			if (timer >= 1.0f)
			{
				timer = 0.0f;
				snapping = false;
				
			}
		}

		
	}
}
