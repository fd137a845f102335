/*
 * A tile in a sliding puzzle. Each tile stores a slot index into controller.positions, and one
 * static empty index, shared by every tile, marks the free slot. Pressing a tile that lies within
 * one collider width of the free slot swaps the two indices at once. The tile then follows the
 * mouse along the axis toward its new slot, clamped between the old and new spots. On release, a
 * tile that has moved too little swaps back, and Update snaps it to whichever slot it owns with a
 * SmoothStep ease. Slide performs the same swap instantly and reports whether it took place.
 */
using UnityEngine;
namespace Slide
{
    public class BasePiece : MonoBehaviour {

        [HideInInspector]
        public int          position;
        public int              type;
        public GameObject    control;
        Controller        controller;
        /// <summary>
        /// Static, so it is one value for all tiles; every tile's Awake writes 8 to it.
        /// </summary>
        public         static int empty;
        bool               isSnapping;
        Vector2             oldPos;
        Vector2        oldMousePos;
        float              timer;
        Vector2          targetPos;
        float              width,height;
        bool              mouseDown;
        Vector2       mousePosition;

        void Awake() 
        {
            empty       = 8;
            position   = type;
            // Width serves as the adjacency radius. With a width of 1, a neighbour at distance 1
            // qualifies and a diagonal one at about 1.41 does not.
            width      = GetComponent<BoxCollider2D>().size.x;
            height     = GetComponent<BoxCollider2D>().size.y;
            oldPos     = new Vector2();
            oldMousePos= new Vector2();
            targetPos  = new Vector2();
        }

        void Start ()
        {
            controller = control.GetComponent<Controller>();
        }

        public bool Slide()
        {
            // Swaps this tile's slot with the empty one and teleports the tile, with no animation.
            if (Vector2.Distance(transform.position, controller.positions[empty]) <= width)
            {
                int temp = position;
                position = empty;
                empty    = temp;
                transform.position = controller.positions[position];
                return true;
            }
            return false;
        }

        Vector2 GetMousePosition()
        {
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        void OnMouseDown()
        {
            if (!mouseDown && Vector2.Distance(transform.position, controller.positions[empty]) <= width)
            {
                mouseDown    = true;
                oldPos       = transform.position;
                oldMousePos  = GetMousePosition();
                // The swap happens at press time, so during the drag empty already points to the
                // slot the tile left.
                int temp     = position;
                position     = empty;
                empty        = temp;
                targetPos    = controller.positions[position];
            }
        }

        void OnMouseUp()
        {
            if (mouseDown)
            {
                float distanceFromOriginalPos = Vector2.Distance(transform.position, oldPos);
                float distanceFromTargetPos   = Vector2.Distance(transform.position, targetPos);

                // The move is reverted when the distance moved is under half of the distance left.
                // With a spacing of 1, moving 0.3 (0.3 < 0.35) reverts, while moving 0.34 (0.34 >
                // 0.33) commits, so the threshold is about a third of the way. No revert happens
                // once the puzzle is won.
                if (distanceFromOriginalPos < distanceFromTargetPos / 2 && !controller.winned)
                {
                    int temp = position;
                    position = empty;
                    empty    = temp;
                    targetPos= controller.positions[position];
                }                
                GetComponent<AudioSource>().Play();
                mouseDown = false;
                isSnapping = true;
                // The snap lerps from where the tile was released, not from its original slot.
                oldPos = transform.position;
            }
        }
        void Update()
        {
            // OnMouseUp acts only while mouseDown is set, so this call ends a drag in progress and
            // does nothing otherwise.
            if (controller.winned) OnMouseUp(); //To Prevent player to move the puzzle when it's won

            mousePosition = GetMousePosition();
            if (isSnapping)
            {
                // Times 8 makes the snap last an eighth of a second.
                timer += Time.deltaTime * 8;
                transform.position = Vector2.Lerp(oldPos, targetPos, Mathf.SmoothStep(0, 1, timer));
                if (timer >= 1)
                {
                    transform.position = targetPos;
                    timer = 0;
                    isSnapping = false;
                }
            }

            if (mouseDown)
            {
                // The tile follows horizontally only until it reaches the target; the offset
                // oldPos - oldMousePos keeps the grabbed point under the cursor.
                if (targetPos.x > oldPos.x && transform.position.x < targetPos.x ||
                    targetPos.x < oldPos.x && transform.position.x > targetPos.x )
                {
                transform.position = new Vector2(oldPos.x  - oldMousePos.x + mousePosition.x,
                                             transform.position.y);

                }
                if (targetPos.y > oldPos.y && transform.position.y < targetPos.y ||
                 targetPos.y < oldPos.y && transform.position.y > targetPos.y)
                {
                transform.position = new Vector2(transform.position.x,
                                             oldPos.y  - oldMousePos.y + mousePosition.y );
                }
                //Restict the movement in the limit
                if (targetPos.x > oldPos.x)
                {
                    // When target and old x are equal, neither branch runs, and the follow test
                    // above never moves x on that axis either.
                    if (transform.position.x < oldPos.x) transform.position = new Vector2(oldPos.x, transform.position.y);
                    if (transform.position.x > targetPos.x) transform.position = new Vector2(targetPos.x, transform.position.y);
                }
                else if (targetPos.x < oldPos.x)
                {
                    if (transform.position.x > oldPos.x) transform.position = new Vector2(oldPos.x, transform.position.y);
                    if (transform.position.x < targetPos.x) transform.position = new Vector2(targetPos.x, transform.position.y);
                }

                if (targetPos.y > oldPos.y)
                {
                    if (transform.position.y < oldPos.y) transform.position = new Vector2(transform.position.x, oldPos.y);
                    if (transform.position.y > targetPos.y) transform.position = new Vector2(transform.position.x, targetPos.y);
                }
                else if (targetPos.y < oldPos.y)
                {
                    if (transform.position.y > oldPos.y) transform.position = new Vector2(transform.position.x, oldPos.y);
                    if (transform.position.y < targetPos.y) transform.position = new Vector2(transform.position.x, targetPos.y);
                }
            }
        }
    }
}
