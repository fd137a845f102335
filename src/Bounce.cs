/*
 * Drifts the object upward at a random speed, then sends it sideways after a click and marks its
 * Fairy component as bouncing.
 */
using UnityEngine;

public class Bounce : MonoBehaviour {

	private Vector3 direction;
	[SerializeField]
	float speed = 5f;

	void Start () {
		direction = new Vector3(0, Random.value, 0);
		speed = Random.Range(5f,7f);
	}
	
	void Update () {
		Quaternion rot = transform.rotation;
		// Clearing the rotation makes Translate move along world-aligned axes, and the saved
		// rotation is put back afterwards.
		transform.rotation = Quaternion.identity;
		transform.Translate(direction * speed * Time.deltaTime);
		transform.rotation = rot;
	}

	void OnMouseDown() {
		direction = new Vector3(Random.value * 2 - 1, 0, 0);
		if(direction.x > .1f) {
			direction.x = 1;
		} else {
			direction.x = -1;
		}
		GetComponent<Fairy>().bouncing = true;
	}
}
