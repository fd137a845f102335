/*
 * Spawns numObjects random victory prefabs in a row below the bottom of the screen, drawn behind
 * others on the Overlay layer. Each is enlarged 1.5 to 2 times per axis and gets a random wave and
 * speed on its Fairy component.
 */
using UnityEngine;

public class VictoryObjectSpawner : MonoBehaviour {

	[SerializeField]
	private GameObject[] victoryObject; //yapılcak olan öğe
	[SerializeField]
	private int numObjects = 14; //kaç tane yapılcak

	void Start() {

		// World x at the screen's right edge. With the camera centred at x 0, Random.value * width
		// * 2 - width spans the visible width; for example, a width of 5 gives x from -5 to 5.
		float width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height)).x; //ekranın genişlick değeri
		for(int i = 0; i < numObjects; ++i) {
			GameObject v = (GameObject)Instantiate(
				victoryObject[Random.Range(0, victoryObject.Length)],  //öğe nesnesi hesaplanıyor
				new Vector3(
						Random.value * width*2 - width, //v1 == x koordinatı, gösterilmediği zamanki ekran değeri
						Camera.main.ScreenToWorldPoint(new Vector3(0, -Screen.height)).y, //v2 y koordinatı konulan nesne ile aynı olacak
						0
					),
				Quaternion.identity
				);
			v.GetComponent<SpriteRenderer>().sortingOrder = -1;
			v.GetComponent<SpriteRenderer>().sortingLayerName = "Overlay";
			Fairy fairy = v.GetComponent<Fairy>();
			Vector3 scale = v.transform.localScale;
			scale.Set(v.transform.localScale.x * Random.Range(1.5f, 2), v.transform.localScale.y * Random.Range(1.5f, 2), v.transform.localScale.z);
			v.transform.localScale = scale;
			fairy.isVictoryObject = true;
			fairy.waveHeight = Camera.main.ScreenToViewportPoint(new Vector2(Screen.width, Screen.height)).x * Random.Range(1.1f, 2f);
			fairy.waveLength = Camera.main.ScreenToViewportPoint(new Vector2(Screen.width, Screen.height)).y * Random.Range(1.1f, 3f);
			fairy.moveSpeed = Random.Range(0.0004f, 0.01f);
		}

	}
}
