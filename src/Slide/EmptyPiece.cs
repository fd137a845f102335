/*
 * Makes the gap tile invisible at Start by setting its material alpha to zero and registers it
 * with Controller as emptyPiece. Once Controller sets win, the alpha rises by 0.01 each frame, so
 * the missing tile fades in over 100 frames.
 */
using UnityEngine;
namespace Slide
{
    public class EmptyPiece : MonoBehaviour
    {
        [HideInInspector]
        public bool win;

        private MeshRenderer renderer;
        private Color color;

        [HideInInspector]
        public GameObject control;

        private void Start()
        {
            renderer = GetComponent<MeshRenderer>();
            control.GetComponent<Controller>().emptyPiece = gameObject;
            color = renderer.material.GetColor("_Color");
            color.a = 0;
            renderer.material.SetColor("_Color", color);
        }

        private void Update()
        {
            if (win)
            {
                color.a += 0.01f;
                renderer.material.SetColor("_Color", color);
            }
        }
    }
}
