/*
 * Fades the object's own sprite in while fadePreview is on, raising alpha by 0.01 each frame, and
 * hides it at once when fadePreview is off. Setting load swaps the sprite for one built from
 * levelMaterial.
 */
using UnityEngine;

public class PreviewButton : MonoBehaviour {

	[SerializeField]
	public GameObject previewObj; //önizlemek için ön plana çıkarılabilen nesne

	public Texture2D levelMaterial;

	public bool fadePreview;
	private Color color;
	private SpriteRenderer rend;

	public bool load;

	void Awake() {
		// Whatever was assigned in the inspector is replaced by this object.
		previewObj = gameObject;
		rend = previewObj.GetComponent<SpriteRenderer>();
		color = rend.material.GetColor("_Color");
		color.a = 0;
		rend.material.SetColor("_Color", color);
	}

	public void Click() {
		fadePreview = !fadePreview;
	}

	void Update() {
		if(load) {
			// The sprite is centred and uses 50 pixels per unit, so a 500 by 400 texture covers 10
			// by 8 world units.
			rend.sprite = Sprite.Create(levelMaterial, new Rect(0,0,levelMaterial.width,levelMaterial.height), new Vector2(.5f,.5f), 50.0f);
			load = false;
		}
		if(fadePreview && color.a < 1) {
			color.a += .01f;
			rend.material.SetColor("_Color", color);
		}
		if(!fadePreview) {
			color.a = 0;
			rend.material.SetColor("_Color", color);
		}
	}

	private void RescaleSprite(SpriteRenderer sr) {
		if(sr == null) {
			return;
		}
		transform.localScale = Vector3.one;
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		transform.localScale = new Vector3(worldScreenWidth / width, worldScreenHeight / height, 0);
	}
}
