using UnityEngine;

namespace Differences
{
    // The spot the differences game controller, checks the amount of differences we need
    public class Controller : MonoBehaviour
    {
        [SerializeField]
        int numDifferences;
        [HideInInspector]
        public int curDifferences;

        [SerializeField]
        GameObject overlay;
        bool win;

        [SerializeField]
        TextMesh text;
        void Update()
        {
            // Texts of how many differences we have left to find
            text.text = "x" + (numDifferences - curDifferences).ToString();

            // If we found the right amount of differences, instaniate the overaly
            if (curDifferences >= numDifferences && !win)
            {
                win = true;
                Instantiate(overlay);
            }
        }
    }
}
