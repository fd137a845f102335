/*
 * A number button that, when clicked, sweeps its edge color along the correct or incorrect
 * gradient over one second, and on reset plays that sweep backward before clearing its state. The
 * controller sets number and correct each round and reads and clears wasClicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Counting
{
    public class CountingButton : MonoBehaviour
    {
        [SerializeField]
        Gradient correctGrad;
        [SerializeField]
        Gradient incorrectGrad;

        [SerializeField]
        Image edge;

        [SerializeField]
        Text text;

        [HideInInspector]
        public bool correct;
        [HideInInspector]
        public int number;

        bool clicked;
        float timer;
        Color defaultColor;

        bool resetting;
        bool doneAnim;

        [HideInInspector]
        public bool wasClicked;   // just gets reset every time in the controller

        private void Awake()
        {
            defaultColor = edge.color;
        }

        // Resetting just makes a why a bit easier
        public void Reset()
        {
            resetting = true;
            // Starting at 1 lets Update run the gradient back down to 0, mirroring the one-second
            // click animation.
            timer = 1f;
        }

        // Called when resetting
        void ResetVars()
        {
            timer = 0;
            doneAnim = false;
            resetting = false;
            clicked = false;
        }

        // checks the number changes and timer checks
        void Update()
        {
            text.text = number.ToString();

            if (clicked && !doneAnim)
            {
                timer += Time.deltaTime;
                if (correct)
                {
                    edge.color = correctGrad.Evaluate(timer);
                }
                else
                {
                    edge.color = incorrectGrad.Evaluate(timer);
                }

                if (timer >= 1)
                {
                    doneAnim = true;
                }
            }
            // Only a button whose click animation finished sweeps back; any other just waits the
            // same second before ResetVars, keeping its color.
            if(resetting && doneAnim)
            {
                timer -= Time.deltaTime;
                if (correct)
                {
                    edge.color = correctGrad.Evaluate(timer);
                }
                else
                {
                    edge.color = incorrectGrad.Evaluate(timer);
                }

                if (timer <= 0)
                {
                    ResetVars();
                }
            }
            else if (resetting)
            {
                timer -= Time.deltaTime;
                if(timer <= 0)
                {
                    ResetVars();
                }
            }
        }

        public void Clicked()
        {
            // Clicks are refused while an earlier click is active, during a reset, or while any
            // fish is still swimming in.
            if (!clicked && !resetting && !Fish.lerping)
            {
                clicked = true;
                wasClicked = true;
                timer = 0;
            }
        }
    }
}
