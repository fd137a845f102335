/*
 * Destroys the object after one particle start lifetime, but only if it has a ParticleSystem.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(gameObject.GetComponent<ParticleSystem>())
			Destroy(gameObject, gameObject.GetComponent<ParticleSystem>().startLifetime);
	}
}
