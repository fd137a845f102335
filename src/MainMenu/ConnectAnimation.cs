/*
 * Draws a line through points one at a time, every speed seconds, growing the LineRenderer's
 * vertex count as it goes. After the last point, the material fades out over one second and Start
 * is rerun to begin again.
 */
using UnityEngine;

namespace MainMenu {
	public class ConnectAnimation : MonoBehaviour {
		[SerializeField]
		private GameObject[] points;
		private LineRenderer lines;
		float timer;
		bool finished;
		private Color linesColor;
		[SerializeField]
		private Material linesMat;

		int position = 1;
		int linePos = 1;

		[SerializeField]
		private float speed = 1;

		void Start() {
			lines = GetComponent<LineRenderer>();
			lines.SetVertexCount(2);
			lines.SetPosition(0, points[0].transform.localPosition);
			lines.SetPosition(1, points[0].transform.localPosition);
			// Black with full alpha; the fade subtracts from this alpha, and rerunning Start
			// resets it.
			linesColor = Color.black;
		}

		void Update() {
			if(finished) {
				timer += Time.deltaTime;
				linesColor.a -= Time.deltaTime;
				linesMat.color = linesColor;
				if(timer >= 1) {
					Start();
					linesMat.color = linesColor;
					position = 1;
					linePos = 1;
					finished = false;
					timer = 0;
				}
				return;
			}
			timer += Time.deltaTime;
			if(timer >= speed) {
				timer = 0;
				lines.SetPosition(linePos, points[position].transform.localPosition);
				if(position+1 >= points.Length) {
					finished = true;
					return;
				}
				lines.SetVertexCount(linePos + 2);
				linePos++;
				Vector3 dir = points[position].transform.localPosition - points[position-1].transform.localPosition;
				// Adds a vertex just past the reached point, along the incoming direction, plus
				// one more that the next step moves onto the following point.
				Vector3 mid = Vector3.Normalize(dir) * 0.01F + points[position].transform.localPosition;
				lines.SetPosition(linePos, mid);
				lines.SetVertexCount(linePos + 2);
				linePos++;
				lines.SetPosition(linePos, mid);
				position++;
			}
		}
	}
}
