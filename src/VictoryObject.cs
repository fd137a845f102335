/*
 * Gives a victory object a random scale and a randomly chosen sprite, fits its collider to that
 * sprite, and destroys it once no camera renders it.
 */
using UnityEngine;

public class VictoryObject : MonoBehaviour {

	[SerializeField]
	private AudioClip[] sounds;

	[SerializeField]
	private Sprite[] victoryImages;

	void Start() {
		float size = Random.value * 1.2f + 0.5f; //0.5-1.7 arası rastgele bir nesne büyüklüyü
		int rand = Random.Range(0, victoryImages.Length);

		transform.localScale = new Vector3(size, size, size);
		GetComponent<SpriteRenderer>().sprite = victoryImages[rand];
		GetComponent<BoxCollider2D>().size = victoryImages[rand].bounds.size; //sprite sınırlarındaki boşluk değeri atanıyor
	}

	void OnBecameInvisible() {
		Destroy(gameObject);
	}
}
