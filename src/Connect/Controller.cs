/*
 * Lets the player trace a line through the points in order with the mouse. The line renderer's
 * last vertex is a live end that follows the cursor while the button is held. When the cursor
 * comes within distance of the next point, that point is fixed into the line and two vertices are
 * appended. After the last point, each frame fades the finish sprite in and the line out, and
 * spawns the overlay once. A magnifier camera follows the cursor.
 */
using UnityEngine;

namespace Connect
{
    public class Controller : MonoBehaviour
    {
        LineRenderer lines;
        [SerializeField]
        GameObject[] points;
        bool win;
        bool shownOverlay;
        [SerializeField]
        SpriteRenderer finish;
        Color finishColor;
        Color lineColor;
        [SerializeField]
        GameObject overlay;

        [SerializeField]
        AudioClip drawingCompleteSound;
        [SerializeField]
        AudioClip winClickSound;

        /// <summary>
        /// Index into points of the next point to reach; starts at 1 because Start anchors the line
        /// at points[0].
        /// </summary>
        int position = 1;
        [SerializeField]
        float distance = .3f;
        /// <summary>
        /// Index of the vertex that follows the cursor; it is always the last vertex.
        /// </summary>
        int linePos = 1;

        float posX;
        float posY;
        [SerializeField]
        Camera magnifyCam;
        [SerializeField]
        GameObject magnifyObject;
        [SerializeField]
        GameObject magnifyGlass;

        bool playedOnce;
        // Called at the beginning setup the line renderer and colors
        void Start()
        {
            lines = this.GetComponent<LineRenderer>();
            lines.SetVertexCount(2);

            lines.SetPosition(0, points[0].transform.position);
            lines.SetPosition(1, points[0].transform.position);

            finishColor = Color.white;
            // Starts transparent; Update adds elapsed seconds to alpha, so the finish sprite is
            // fully shown about one second after the win.
            finishColor.a = 0;

            lineColor = Color.black;
        }

        void Update()
        {
            if (win)
            {
                magnifyObject.SetActive(false);
                finishColor.a += Time.deltaTime;
                finish.color = finishColor;

                if (Input.GetMouseButtonDown(0) && winClickSound != null)
                {
                    // playedOnce is set on the win frame and cleared on the first click, so the
                    // win click sound plays for that first click only.
                    if (playedOnce)
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(winClickSound);
                    }
                    playedOnce = false;
                }

                lineColor.a -= Time.deltaTime;
                lines.material.color = lineColor;

                if (!shownOverlay)
                {
                    Instantiate(overlay);
                    shownOverlay = true;
                }

                return;
            }


            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = this.transform.position.z;

            // If distance is met
            if (Vector3.Distance(mousePos, points[position].transform.position) <= distance)
            {
                GetComponent<AudioSource>().Play();

                lines.SetPosition(linePos, points[position].transform.position);

                // True once position is the last index; points needs at least two entries, since
                // points[1] is read from the first frame.
                if (position + 1 >= points.Length)
                {
                    if (drawingCompleteSound != null)
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(drawingCompleteSound);
                    }
                    win = true;
                    playedOnce = true;

                    return;
                }

                // Example on reaching points[1]: vertex 1 is pinned there, vertex 2 is set 0.01
                // beyond it along the segment from points[0], and vertex 3 becomes the new live
                // end as position moves to 2.
                lines.SetVertexCount(linePos + 2);
                linePos++;

                Vector3 dir = points[position].transform.position - points[position - 1].transform.position;
                Vector3 nextPos = (Vector3.Normalize(dir) * .01f) + points[position].transform.position;

                lines.SetPosition(linePos, nextPos);
                lines.SetVertexCount(linePos + 2);
                linePos++;

                position++;


            }

            // On release the live end snaps back to the last reached point, collapsing the open
            // segment.
            if (Input.GetMouseButton(0))
            {
                magnifyObject.SetActive(true);
                lines.SetPosition(linePos, mousePos);
            }
            else
            {
                magnifyObject.SetActive(false);
                lines.SetPosition(linePos, points[position - 1].transform.position);
            }

            magnifyCam.transform.position = new Vector3(mousePos.x, mousePos.y, -13);
            // Pins the magnifier so the glass collider's corner meets the top-left of the main
            // camera's view.
            magnifyObject.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0)).x + magnifyGlass.GetComponent<Collider2D>().bounds.size.x / 2, Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0)).y - magnifyGlass.GetComponent<Collider2D>().bounds.size.y / 2, 0);
        }
    }
}
