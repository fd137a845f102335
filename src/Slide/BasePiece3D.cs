/*
 * Makes a sliding-puzzle tile that the player drags into the one empty cell. Each tile keeps its
 * home slot in type and its current slot in position, and Controller.positions maps a slot number
 * to a world position. Pressing a tile next to the gap swaps its slot with the shared empty index
 * at once. Update then holds the dragged tile on the straight segment toward the gap, and release
 * either keeps the swap or reverses it before a short eased snap. Slide makes the same swap at
 * once without animation and serves the shuffle.
 */
using UnityEngine;
namespace Slide
{
    public class BasePiece3D : MonoBehaviour
    {
        [HideInInspector] public int position;
        public int type;
        public GameObject control;
        private Controller controller;
        /// <summary>
        /// Static, so every tile shares one gap index. Each Start sets it to basePieces.Count,
        /// which is the last slot because the empty piece is generated last and has no BasePiece3D;
        /// on a 3×3 board, 8 tiles give an empty slot of 8.
        /// </summary>
        public static int empty;
        private bool isSnapping;
        private Vector2 oldPos;
        private Vector2 oldMousePos;
        private float timer;
        private Vector2 targetPos;
        private float width;
        private float height;
        private bool mouseDown;
        [SerializeField]
        private AudioClip[] clickSounds;
        private Vector2 mousePosition;

        private void Awake()
        {
            // The tile's scale x is also the grid spacing, because Generator places tiles that far
            // apart. A distance of at most one width therefore means the tile is a horizontal or
            // vertical neighbour of the gap, while a diagonal neighbour (√2·width away) never is.
            width = GetComponent<BoxCollider2D>().transform.localScale.x;
            height = GetComponent<BoxCollider2D>().transform.localScale.y;
            oldPos = new Vector2();
            oldMousePos = new Vector2();
            targetPos = new Vector2();
        }

        private void Start()
        {
            controller = control.GetComponent<Controller>();
            empty = controller.basePieces.Count;
            // Start runs after Controller.initializeController has filled basePieces during
            // Generator's Awake, and every tile begins in its home slot.
            position = type;
        }

        public bool Slide()
        {
            // If the tile is not next to the gap, Slide returns false and changes nothing, so
            // Shuffle only counts real moves.
            if (Vector2.Distance(transform.position, controller.positions[empty]) <= width)
            {
                int temp = position;
                position = empty;
                empty = temp;
                transform.position = controller.positions[position];
                return true;
            }
            return false;
        }

        private Vector2 GetMousePosition()
        {
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        private void OnMouseDown()
        {
            // The swap happens at press time so targetPos is known while dragging, and the
            // mouseDown guard stops a second press from swapping again.
            if (!mouseDown && Vector2.Distance(transform.position, controller.positions[empty]) <= width)
            {
                mouseDown = true;
                oldPos = transform.position;
                oldMousePos = GetMousePosition();
                int temp = position;
                position = empty;
                empty = temp;
                targetPos = controller.positions[position];
            }
        }

        private void OnMouseUp()
        {
            if (mouseDown)
            {
                float positionDistance = Vector2.Distance(transform.position, oldPos);
                float targetDistance = Vector2.Distance(transform.position, targetPos);
                // The swap is reversed when the tile has covered less than a third of the way: d <
                // (D − d)/2 gives 3d < D. With a gap 1.5 units away, releasing after 0.4 units
                // reverts the swap, while 0.6 keeps it. Once the puzzle is won, the swap is never
                // reversed.
                if (positionDistance < (targetDistance / 2) && !controller.winned)
                {
                    int temp = position;
                    position = empty;
                    empty = temp;
                    targetPos = controller.positions[position];
                }
                GetComponent<AudioSource>().clip = clickSounds[Random.Range(0, clickSounds.Length)];
                GetComponent<AudioSource>().Play();
                mouseDown = false;
                isSnapping = true;
                oldPos = transform.position;
            }
        }

        private void Update()
        {
            // After a win this ends any drag still in progress every frame; it does nothing when
            // no drag is active.
            if (controller.winned)
            {
                OnMouseUp();
            }

            mousePosition = GetMousePosition();
            if (isSnapping)
            {
                // The timer grows by 8 per second, so the eased snap lasts 1/8 second.
                timer += Time.deltaTime * 8;
                transform.position = Vector2.Lerp(oldPos, targetPos, Mathf.SmoothStep(0.0f, 1.0f, timer));
                if (timer >= 1.0f)
                {
                    transform.position = targetPos;
                    timer = 0.0f;
                    isSnapping = false;
                }
            }
            if (mouseDown)
            {
                // An axis follows the mouse only while the tile is still short of the target on
                // that axis. On the axis where old and target positions are equal, neither test
                // passes, so the tile moves along one axis only.
                if ((targetPos.x > oldPos.x && transform.position.x < targetPos.x) || (targetPos.x < oldPos.x && transform.position.x > targetPos.x))
                {
                    transform.position = new Vector2(oldPos.x + mousePosition.x - oldMousePos.x, transform.position.y);
                }
                if ((targetPos.y > oldPos.y && transform.position.y < targetPos.y) || (targetPos.y < oldPos.y && transform.position.y > targetPos.y))
                {
                    transform.position = new Vector2(transform.position.x, oldPos.y + mousePosition.y - oldMousePos.y);
                }
                // These clamps keep each axis between oldPos and targetPos. With old x 0 and
                // target x 1, a drag to 1.5 is held at 1 and a drag to −0.3 is held at 0.
                if (targetPos.x > oldPos.x)
                {
                    if (transform.position.x < oldPos.x)
                    {
                        transform.position = new Vector2(oldPos.x, transform.position.y);
                    }
                    if (transform.position.x > targetPos.x)
                    {
                        transform.position = new Vector2(targetPos.x, transform.position.y);
                    }
                }
                else if (targetPos.x < oldPos.x)
                {
                    if (transform.position.x > oldPos.x)
                    {
                        transform.position = new Vector2(oldPos.x, transform.position.y);
                    }
                    if (transform.position.x < targetPos.x)
                    {
                        transform.position = new Vector2(targetPos.x, transform.position.y);
                    }
                }
                if (targetPos.y > oldPos.y)
                {
                    if (transform.position.y < oldPos.y)
                    {
                        transform.position = new Vector2(transform.position.x, oldPos.y);
                    }
                    if (transform.position.y > targetPos.y)
                    {
                        transform.position = new Vector2(transform.position.x, targetPos.y);
                    }
                }
                else if (targetPos.y < oldPos.y)
                {
                    if (transform.position.y > oldPos.y)
                    {
                        transform.position = new Vector2(transform.position.x, oldPos.y);
                    }
                    if (transform.position.y < targetPos.y)
                    {
                        transform.position = new Vector2(transform.position.x, targetPos.y);
                    }
                }
            }
        }
    }
}
