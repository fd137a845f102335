/*
 * A draggable sprite that the player drops near a target object. While the player drags it, the
 * sprite follows the mouse and shakes near the target. After release it either goes into the
 * target or glides back to where it spawned. If the sprite is released within TrashDistance of the
 * target, it plays a sound, sets the Animator's Close bool and asks the Controller on the
 * MainCamera to delete it and recount. When idle, it wiggles at random intervals and eases back to
 * its starting rotation. The mouse callbacks only set flags and positions, which Update reads
 * every frame.
 */
using UnityEngine;

namespace Recycling
{
    public class Trash : MonoBehaviour
    {
        /// <summary>
        /// The target object; distance to its position drives the lid animation, the drag shake and
        /// disposal.
        /// </summary>
        [SerializeField] private GameObject TrashType;
        [SerializeField] private float TrashDistance  = 1.5f;
        private Vector3          spawn;
        private Quaternion       baseRotation;
        private float            timer = 0;
        private bool             lerping;
        private float            glideTimer = 0;
        private int              startLayer;
        private float            wiggleTimer = 0;
        /// <summary>
        /// Random wait in seconds, from 0 to wiggleChance; with the default 10 and Random.value
        /// 0.3, a wiggle starts after 3 seconds.
        /// </summary>
        private float            wiggleTime = 0;
        [SerializeField] private float wiggleChance = 10;
        private bool             wiggle = false;
        /// <summary>
        /// Shared by the wiggle phase and the ease-back phase, and reset to 0 at the end of each.
        /// </summary>
        private float            rotationTimer;
        private bool             lerpBackRot;
        private Quaternion       startRot;
        private Vector3          lerpStart;
        private bool          dragging = false;
        [SerializeField] private Animator animation;

        [SerializeField] private AudioClip sound;
        private bool close = false;
        void Start()
        {
            spawn        = transform.position;

            baseRotation = this.transform.rotation;
            startLayer   = GetComponent<SpriteRenderer>().sortingOrder;
            wiggleTime   = Random.value * wiggleChance;

        }

        void Update()
        {
           // The wait is paused while the left button is held, so no piece starts a wiggle
           // countdown during a press.
           if (!Input.GetMouseButton(0))
               wiggleTimer += Time.deltaTime;

           if (wiggleTimer >= wiggleTime)
            {
                wiggle = true;
                wiggleTimer = 0;
                wiggleTime = Random.value * wiggleChance;
            }

           if (wiggle)
            {
                rotationTimer += Time.deltaTime;

                // Swings up to 2 degrees at 5 radians per second; after 1 second it stops near
                // sin(5)*2, about -1.92 degrees.
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Sin(rotationTimer * 5) * 2));
                if (rotationTimer >= 1)
                {
                    // The rotation where the wiggle stopped becomes the start of the ease back.
                    startRot = transform.rotation;
                    lerpBackRot = true;
                    rotationTimer = 0;
                    wiggle = false;
                }
            }

            if (lerpBackRot)
            {
                // Times 3 makes the ease back take about a third of a second.
                rotationTimer += Time.deltaTime * 3;

                transform.rotation = Quaternion.Lerp(startRot, baseRotation, rotationTimer);

                if (rotationTimer >= 1)
                {
                    rotationTimer = 0;
                    lerpBackRot = false;
                    transform.rotation = baseRotation;
                }
            }

            // Opens the lid when certain distance away
            if (Vector3.Distance(transform.position, TrashType.transform.position) <= TrashDistance )
            {
                animation.SetBool("Open", true);
                animation.SetBool("Close", false);
                // Remembers that Open was set, so Close is sent once when the sprite leaves range
                // rather than every frame.
                close = true;
            }
            else
            {
                if(close)
                {
                    close = false;
                    animation.SetBool("Close", true);
                    animation.SetBool("Open", false);
                }
            }

            // A sprite within range that is not being dragged is disposed of; this also applies to
            // one that spawns inside the range.
            if (!dragging)
            {
                if (Vector3.Distance(transform.position, TrashType.transform.position) <= TrashDistance)
                {
                    AudioSource.PlayClipAtPoint( sound, transform.position );
                    animation.SetBool("Close", true);
                    animation.SetBool("Open", false);
                    // DeleteTrash must come before UpdateTrashList so that the last piece is
                    // already gone from the list when the count is checked.
                    GameObject.FindWithTag("MainCamera").GetComponent<Controller>().DeleteTrash(gameObject);
                    GameObject.FindWithTag("MainCamera").GetComponent<Controller>().UpdateTrashList();
                }

                // The drag sets lerping on every frame, so after release the sprite glides back
                // from the spot where it was let go.
                if (lerping)
                {

                    glideTimer += Time.deltaTime;

                    // SmoothStep eases the glide home; with glideTimer at 1 the result equals
                    // spawn exactly, so the equality check ends it after about one second.
                    transform.position = Vector3.Lerp(lerpStart, spawn, Mathf.SmoothStep(0, 1, glideTimer));

                    if (transform.position == spawn)
                    {
                        glideTimer = 0;
                        // Sorting order returns to its original value only on arrival, so the
                        // sprite stays drawn above the others while it glides.
                        GetComponent<SpriteRenderer>().sortingOrder = startLayer;
                        lerping = false;
                    }
                }
            }
        }

        private void OnMouseDown()
        {
            AudioSource.PlayClipAtPoint( sound, transform.position );
            // The press adds 0.75 to x and y scale; OnMouseUp sets an absolute (1, 1, 0) rather
            // than undoing this.
            transform.localScale += new Vector3(.75f, .75f, 0);
            var spriteRenderer = GetComponent<SpriteRenderer>();
            // Top layer
            spriteRenderer.sortingLayerID += 1;
        }
        private void OnMouseUp()
        {
            transform.localScale = new Vector3(1f, 1f, 0);
            dragging = false;

            var spriteRenderer = GetComponent<SpriteRenderer>();
            // Undoes the +1 sorting layer step made in OnMouseDown; the two calls stay paired.
            spriteRenderer.sortingLayerID -= 1;

        }

        private void OnMouseDrag()
        {

            // Resetting here makes each release begin a fresh glide from t = 0.
            glideTimer = 0;
            dragging   = true;

            GetComponent<SpriteRenderer>().sortingOrder = 6;

            if (Vector3.Distance(transform.position, TrashType.transform.position) <= TrashDistance)
            {
                // Near the target, timer advances 10 per second and the angle is sin(timer*3)
                // degrees, a fast shake of about one degree.
                timer += Time.deltaTime * 10;
                float angle = Mathf.Sin(timer * 3);
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            }

            // With the mouse's z of 0 the world point takes the camera's z, so the next line
            // forces z to 0 to keep the sprite on the play plane.
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position    = new Vector3(transform.position.x, transform.position.y, 0);

            lerping               = true;
            // Updated on every drag frame, so the glide starts from the last dragged position.
            lerpStart             = transform.position;
        }
    }
}
