using UnityEngine;

namespace Assembly
{
    /// <summary>
    /// Spawn.cs
    /// </summary>
    public class Spawn : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            // Start runs only in play mode; the GameObject needs a SpriteRenderer.
            GetComponent<SpriteRenderer>().enabled = false;
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
