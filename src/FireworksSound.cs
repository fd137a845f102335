using UnityEngine;

//zaten yapılmış bir ateş sesi ekliyor

public class FireworksSound : MonoBehaviour {

	private ParticleSystem system;

	private int lastCount; //partikül, yani ateş havai fişeği miktarı

	[SerializeField] private AudioClip[] explosions;
	[SerializeField] private AudioClip[] whistles;

	void Start () {
		system = GetComponent<ParticleSystem>();
	}

	/// <summary>
	/// A drop in particle count plays a random explosion and a rise plays a whistle, at most one of
	/// each per frame however large the change. lastCount starts at 0.
	/// </summary>
	void Update () {
		if(system.particleCount < lastCount) {
			//explosion
			AudioSource.PlayClipAtPoint(explosions[(int)(Random.value * explosions.Length)], transform.position);	
		}

		if(system.particleCount > lastCount) {
			//we're fizzling
			AudioSource.PlayClipAtPoint(whistles[(int)(Random.value * whistles.Length)], transform.position);	
		}

		lastCount = system.particleCount;
	}
}
