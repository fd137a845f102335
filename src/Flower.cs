/*
 * Sways the flower once after a click. The timer runs from 0 to 1 at speed per second, and
 * SmoothStep eases it into a 0 to 2π phase. The sine of that phase times magnitude sets the z
 * tilt, and the flower ends upright.
 */
using UnityEngine;

public class Flower : MonoBehaviour {

	[SerializeField]
	private Transform spawnPos;
	private float timer;
	private bool moving;

	[SerializeField]
	private float magnitude = 20f;

	[SerializeField]
	private float speed = 1f;
	float tau = Mathf.PI * 2;

	void Update () {
		if(moving) {
			timer += Time.deltaTime*speed;
			transform.rotation = Quaternion.Euler(new Vector3(0,0,Mathf.Sin(Mathf.SmoothStep(0, tau, timer)) * magnitude));
			if(timer >= 1) {
				moving = false;
				timer = 0;
			}
		}
	}

	void OnMouseUp() {
		moving = true;
	}
}
