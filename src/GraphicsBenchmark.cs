/*
 * Counts frames for the first ten seconds. Under 320 frames (about 32 per second), it saves and
 * applies the lowest quality level, then removes itself.
 */
using UnityEngine;

public class GraphicsBenchmark : MonoBehaviour {

	private float realtime;
	private int total;

	void Start () {
		
	}
	
	void Update () {
		realtime += Time.deltaTime;
		if(realtime < 10) {
			total ++;
		} else {
			if(total < 320) {
				print("Setting graphics to low");
				PlayerPrefs.SetInt("highgraphics",0);
				QualitySettings.SetQualityLevel(0);
			}
			Destroy(this);
		}
	}
}
