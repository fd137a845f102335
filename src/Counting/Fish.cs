/*
 * A fish that swims 20 units in from the side over two seconds, then bobs in place until End sends
 * it 20 units onward in the same direction. The static lerping flag is raised during the swim-in
 * so the counting controller and buttons ignore clicks. Clicking a fish plays its sound and
 * shrinks it to half size and back.
 */
using UnityEngine;
namespace Counting
{
    public class Fish : MonoBehaviour
    {
        [HideInInspector]
        public bool moving;

        /// <summary>
        /// Static, so one flag is shared by every fish instance.
        /// </summary>
        public static bool lerping = false;
        bool starting = true;
        bool ending;

        float timer;
        float swimTimer;

        Vector3 startPos;
        Vector3 offscreenPos;

        [SerializeField]
        bool flipped;

        bool scaling;
        float scaleTimer;

        Vector3 miniScale;
        Vector3 startScale;
        void Start()
        {
            // Random phase in seconds for the sine bobbing, so fish spawned together do not move
            // in step.
            timer = Random.value * 7.2f;
            startPos = transform.position;
            if (flipped)
            {
                transform.position = new Vector3(transform.position.x + 20, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(transform.position.x - 20, transform.position.y, transform.position.z);
            }
            offscreenPos = transform.position;
            moving = false;
            miniScale = transform.localScale / 2;
            startScale = transform.localScale;
        }

        void Update()
        {
            if(starting)
            {
                lerping = true;
                // Halving the step makes swimTimer reach 1 after two seconds; SmoothStep eases
                // both ends.
                swimTimer += Time.deltaTime / 2;

                transform.position = Vector3.Lerp(offscreenPos, startPos, Mathf.SmoothStep(0, 1, swimTimer));
                
                if(swimTimer >= 1)
                {
                    lerping = false;
                    starting = false;
                    // moving is set here, after Start cleared it, so bobbing begins only once the
                    // fish has arrived.
                    moving = true;
                    swimTimer = 0;
                }
            }

            if(ending)
            {
                // swimTimer was reset at arrival, so the exit also takes two seconds; ending is
                // never cleared, and past 1 the clamped interpolation holds the fish at
                // offscreenPos.
                swimTimer += Time.deltaTime / 2;
                transform.position = Vector3.Lerp(startPos, offscreenPos, Mathf.SmoothStep(0, 1, swimTimer));
            }

            if (moving)
            {
                timer += Time.deltaTime;
                transform.Translate(new Vector3(Mathf.Sin(timer) / 100, Mathf.Sin(timer) / 100));
            }
            if(scaling)
            {
                scaleTimer += Time.deltaTime;

                // First second shrinks to miniScale, second grows back, then startScale is
                // restored exactly.
                if(scaleTimer < 1)
                {
                    transform.localScale = Vector3.Lerp(startScale, miniScale, Mathf.SmoothStep(0,1, scaleTimer));
                }
                else if(scaleTimer < 2)
                {
                    transform.localScale = Vector3.Lerp(miniScale, startScale, Mathf.SmoothStep(0, 1, scaleTimer - 1));
                }
                else
                {
                    scaleTimer = 0;
                    scaling = false;
                    transform.localScale = startScale;
                }
            }
        }

        private void OnMouseDown()
        {
            GetComponent<AudioSource>().Play();
            scaling = true;
            scaleTimer = 0;
        }

        public void End()
        {
            ending = true;
            moving = false;
            // The exit starts from wherever bobbing left the fish.
            startPos = transform.position;
            if (flipped)
            {
                offscreenPos = new Vector3(transform.position.x - 20, transform.position.y, transform.position.z);
            }
            else
            {
                offscreenPos = new Vector3(transform.position.x + 20, transform.position.y, transform.position.z);
            }
        }
    }
}
