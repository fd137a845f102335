/*
 * Lays a row of puzzle pieces out beneath this object, animates them there from their start
 * positions, and then watches for all of them to snap. Start computes one target per piece and
 * gives it to that piece's BasePiece as inventoryPos. Update first idles for two seconds. It then
 * runs the intro on the shared timer and clears each piece's starting flag. After that it polls
 * the snapped flags every frame, starting fireworks and, on a click, one overlay.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tangram {
    public class Controller : MonoBehaviour {

        [SerializeField]
        private GameObject[] pieces;
        bool win;
        [SerializeField]
        private GameObject overlay;
        private bool showOverlay;
        private List<Vector3> targetPositions;
        private List<float> scales;
        private float timer;

        [SerializeField]
        private GameObject fireworks;
        [SerializeField]
        private ParticleController fire;

        private bool starting = true;
        [SerializeField]
        private float startSpeed = 1;
        [SerializeField]
        private float offset = 0.1f;

        private bool waiting = true;

        private void Start() {
            //store target positions of all pieces

            targetPositions = new List<Vector3>();
            scales = new List<float>();

            float total = 0;
            for (int i = 0; i < pieces.Length; i++) {
                // Collider width times one, divided by the same width, is 1 for any nonzero width,
                // so total equals the piece count.
                total += pieces[i].GetComponent<BoxCollider2D>().size.x * 1 / pieces[i].GetComponent<BoxCollider2D>().size.x;
            }

            float pos = -total / 2;

            for (int i = 0; i < pieces.Length; i++) {
                float width = pieces[i].GetComponent<BoxCollider2D>().size.x * 1 / pieces[i].GetComponent<BoxCollider2D>().size.x;
                // With three pieces and an offset of 0.1, pos starts at -1.5, and the targets get
                // x values of -0.9, 0.2 and 1.3. Every target keeps this object's y.
                targetPositions.Add(new Vector3(pos + width/2 + offset, transform.position.y));
                // Scales are stored in piece order so Update can lerp piece i toward scales[i].
                scales.Add(pieces[i].GetComponent<BasePiece>().scale);
                pieces[i].GetComponent<BasePiece>().inventoryPos = targetPositions[i];

                pos += width + offset;
            }
        }

        // Update is called once per frame
        void Update() {
            if (waiting) {
                timer += Time.deltaTime;
                // After two seconds the timer is reset, so the intro lerp starts from 0.
                if (timer >= 2) {
                    waiting = false;
                    timer = 0;
                }
                return;
            }

            if (!starting) {
                //check whether they are all snapped
                win = true;
                // win stays true only if every piece reports snapped; an empty pieces array counts
                // as won.
                for (int i = 0; i < pieces.Length; i++) {
                    if (!pieces[i].GetComponent<BasePiece>().snapped) {
                        win = false;
                    }
                }

 
                //show fireworks
                if (win && !showOverlay) {
                    
                    // While the puzzle is won and no overlay exists yet, these calls repeat every
                    // frame.
                    fire.gameObject.SetActive(true);
                    fire.StartParticle();
                    fireworks.SetActive(true);

                    //show overlay
                    if (Input.GetMouseButtonDown(0)) {
                        // showOverlay stops both the per-frame fireworks calls and any second
                        // overlay.
                        showOverlay = true;
                        Instantiate(overlay);

                    }
                }
            } else {
                // A startSpeed of 1 makes the intro last one second; a value of 2 halves it.
                timer += Time.deltaTime * startSpeed;
                for (int i = 0; i < pieces.Length; i++) {
                    pieces[i].transform.position = Vector3.Lerp(pieces[i].GetComponent<BasePiece>().startPos, targetPositions[i], Mathf.SmoothStep(0, 1, timer));
                    pieces[i].transform.localScale = Vector3.Lerp(Vector3.one, new Vector3(scales[i], scales[i], scales[i]), Mathf.SmoothStep(0, 1, timer));

                    // The flag is cleared inside the loop, but the loop still runs to the end, so
                    // every piece gets its final position and scale in the last intro frame.
                    if (timer >= 1) {
                        starting = false;
                        pieces[i].GetComponent<BasePiece>().starting = false;
                    }
                }
            }
        }
    }
}
