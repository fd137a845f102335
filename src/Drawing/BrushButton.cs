using UnityEngine;

namespace Drawing
{
    /// <summary>
    /// Brush selector button; a selected brush slides to selectedPos on x, and a wave option
    /// ripples the selection down the bar and back.
    /// </summary>
    public class BrushButton : MonoBehaviour
    {
        [SerializeField]
        float selectedPos;
        Vector2 originalPos;

        [SerializeField]
        bool selected;

        [SerializeField]
        GameObject[] allBrushes;

        [SerializeField]
        bool wave;
        bool waveDone;

        [SerializeField]
        float delay = .1f;
        float delayTimer;

        int i;

        void Awake()
        {
            // The layout position saved here is where DeSelected returns the button; it is saved
            // before any brush's Start selects one.
            originalPos = GetComponent<RectTransform>().anchoredPosition;
        }

        void Start()
        {
            if(selected)
            {
                Selected();
            }
        }

        // Checks for the wave to go down the line of brushes and back, then reselects this brush if it is selected
        void Update()
        {
            if (wave)
            {
                delayTimer += Time.deltaTime;
                // Steps the wave one brush per delay seconds.
                if (delayTimer < delay)
                {
                    return;
                }
                delayTimer = 0;
                
                // At the last brush the wave turns back; on returning to index 0 it stops, raising
                // this brush instead of brush 0 if it is selected.
                if(i >= allBrushes.Length - 1)
                {
                    waveDone = true;
                }
                else if(i <= 0 && waveDone)
                {
                    wave = false;
                    if(selected)
                    {
                        Selected();
                        return;
                    }
                }
                
                // Selecting each brush in turn deselects all the others, so only the current wave
                // brush is raised.
                allBrushes[i].GetComponent<BrushButton>().Selected();
                if(!waveDone)
                {
                    i++;
                }
                else
                {
                    i--;
                }
            }
        }

        // changes the top bar to show the color/brush to draw with for the user
        public void Selected()
        {
            // Every brush, this one included, is reset first so only this one ends up raised.
            foreach (GameObject a in allBrushes)
            {
                a.GetComponent<BrushButton>().DeSelected();
            }


            GetComponent<RectTransform>().anchoredPosition = new Vector2(selectedPos, originalPos.y);
        }

        // called when another brush's color was clicked
        public void DeSelected()
        {
            GetComponent<RectTransform>().anchoredPosition = originalPos;
        }
    }
}
