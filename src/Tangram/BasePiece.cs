/*
 * Makes a tangram piece that waits in an inventory at reduced scale and is dragged onto its
 * target, the scene position recorded in Awake. Released within snapDistance of the target, it
 * eases there at full scale and locks, fires "Correct" on its animators and plays its sound.
 * Released elsewhere, it eases back to inventoryPos at inventory scale. While held within range it
 * wobbles. All input is ignored while starting is true, and inventoryPos is supplied from outside.
 */
using UnityEngine;
namespace Tangram
{
    public class BasePiece : MonoBehaviour
    {
        [SerializeField]
        private Animator[] animations;
        [SerializeField]
        private float snapDistance = 1.5f;
        [HideInInspector]
        public Vector3 startPos;
        [HideInInspector]
        public Vector3 inventoryPos;
        [HideInInspector]
        public bool snapped;
        [HideInInspector]
        public bool starting = true;
        private float timer;
        private bool dragging;
        [HideInInspector]
        public float scale;
        private bool lerping;
        private Vector3 start;
        private Vector3 target;
        private float lerpTimer;
        private float lerpSpeed = 1;
        private Vector3 startScale;
        private Vector3 targetScale;

        private void Awake()
        {
            startPos = transform.position;
            // The inventory scale makes the piece one world unit wide: a collider width of 2.5
            // gives 0.4. It is read before the collider is enlarged by 10%, so the enlargement
            // does not change it.
            scale = 1 / GetComponent<BoxCollider2D>().size.x;
            GetComponent<BoxCollider2D>().size = GetComponent<BoxCollider2D>().size * 1.1f;
        }

        private void Update()
        {
            if (starting)
                return;

            if (lerping)
            {
                // lerpSpeed 3 finishes a snap in 1/3 second, while 1 takes a full second to return
                // to the inventory.
                lerpTimer += Time.deltaTime * lerpSpeed;

                transform.position = Vector3.Lerp(start, target, Mathf.SmoothStep(0.0f, 1.0f, lerpTimer));
                transform.localScale = Vector3.Lerp(startScale, targetScale, Mathf.SmoothStep(0.0f, 1.0f, lerpTimer));
                if (lerpTimer >= 1.0f)
                {
                    transform.position = target;
                    transform.localScale = targetScale;
                    lerping = false;
                    lerpTimer = 0.0f;
                }
            }

            // The angle is in degrees, so the piece rocks ±1° while timer grows by 10 per second,
            // giving a period of about 0.21 seconds.
            if (Input.GetMouseButton(0) && Vector3.Distance(transform.position, startPos) <= snapDistance && dragging)
            {
                timer += Time.deltaTime * 10;
                float angle = Mathf.Sin(timer * 3);
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            }

            if (dragging && Input.GetMouseButtonUp(0) && !snapped)
            {
                dragging = false;
                transform.rotation = Quaternion.identity;
                timer = 0;
                GetComponent<SpriteRenderer>().sortingLayerID = 1;

                if (Vector3.Distance(transform.position, startPos) <= snapDistance)
                {
                    start = transform.position;
                    target = startPos;
                    startScale = transform.localScale;
                    targetScale = Vector3.one;
                    lerpSpeed = 3;
                    lerping = true;
                    lerpTimer = 0;
                    // Once snapped, the piece has no collider and the snapped flag blocks press
                    // and drag, so it stays put.
                    GetComponent<BoxCollider2D>().enabled = false;
                    snapped = true;
                    for (int i = 0; i < animations.Length; i++)
                    {
                        animations[i].SetTrigger("Correct");
                    }
                    GetComponent<AudioSource>().Play();
                }
                else
                {
                    start = transform.position;
                    target = inventoryPos;
                    startScale = transform.localScale;
                    targetScale = new Vector3(scale, scale, scale);
                    lerpSpeed = 1;
                    lerping = true;
                    lerpTimer = 0;
                }
            }
        }

        private void OnMouseDown()
        {
            if (starting)
                return;

            if (!snapped)
            {
                lerping = false;
                // Picking the piece up cancels any return lerp and restores full size at once.
                transform.localScale = Vector3.one;
                GetComponent<SpriteRenderer>().sortingLayerID = 2;
            }
        }

        private void OnMouseDrag()
        {
            if (starting)
                return;

            if (!snapped)
            {
                lerping = false;
                dragging = true;
                // The screen point has z 0, so z is forced back to 0 to keep the piece on the
                // board plane.
                transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            }
        }
    }
}
