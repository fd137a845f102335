/*
 * A hidden check mark that, when clicked, reveals itself and its paired mark, triggers both Play
 * animations, plays a sound and adds one found difference to the controller.
 */
using UnityEngine;

namespace Differences
{
    public class CheckMark : MonoBehaviour
    {
        [SerializeField]
        GameObject pair;
        [SerializeField]
        GameObject controller;
        Controller control;

        [HideInInspector]
        public bool check;

        // Use this for initialization
        void Start()
        {
            GetComponent<SpriteRenderer>().enabled = false;
            control = controller.GetComponent<Controller>();
        }

        private void OnMouseDown()
        {
            // Unhides the check marks and matches them with the one that represents them
            if (!check)
            {
                GetComponent<SpriteRenderer>().enabled = true;
                pair.GetComponent<SpriteRenderer>().enabled = true;
                pair.GetComponent<Animator>().SetTrigger("Play");
                GetComponent<AudioSource>().Play();
                GetComponent<Animator>().SetTrigger("Play");
                check = true;

                // Marking the pair too means a later click on either mark counts nothing.
                pair.GetComponent<CheckMark>().check = true;

                control.curDifferences++;
            }
        }
    }
}
