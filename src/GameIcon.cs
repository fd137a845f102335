using UnityEngine;
using System.Collections;

public class GameIcon : MonoBehaviour
{

	public Game game;
	
	[SerializeField]
	private  MeshRenderer image;
	
	private float lastPos;
	private bool moved;
	private float dragMargin = 0.2f;
	
	// Use this for initialization
	IEnumerator Start () 
	{
		GetComponentInChildren<TextMesh>().text = game.name;


		WWW www = new WWW("http://vps.promo.example/" + game.iconurl);
		
		
		yield return www;
			
		Material mat = image.material;
			
		mat = Instantiate(mat);
		mat.mainTexture = www.texture;
			
		image.material = mat;

	}
	
	void OnMouseUpAsButton()
	{
		if (moved)
			return;
		

#if UNITY_IOS
		Application.OpenURL(game.iosurl);
#else
		Application.OpenURL(game.androidurl);
#endif
		
	}
	
	void OnMouseDown()
	{
		lastPos = transform.position.y;
	}
	
	
	void Update()
	{
		if (transform.position.y - lastPos > dragMargin || transform.position.y - lastPos < -dragMargin)
		{
			moved = true;
		}
		else
		{
			moved = false;
		}
		
	}
}
