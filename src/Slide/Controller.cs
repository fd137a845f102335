/*
 * Runs the slide-puzzle board. positions lists slot world positions in generation order, and
 * basePieces lists the movable tiles. initializeController records both and requests a shuffle,
 * which the next Update performs until the board is no longer solved. After that, every frame
 * checks for a win. On the frame a win is found, the flags are set, colliders are switched off and
 * the empty piece starts fading in. On the frame after, a sound plays and the overlay, particles
 * and frame appear. SlideGlobals.goToNextLevel undoes these flags.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Slide
{
    public class Controller : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> pieces;
        [HideInInspector]
        public List<Vector3> positions;
        public List<BasePiece3D> basePieces;
        [SerializeField]
        private GameObject frame;

        public int difficulty = 22;

        public GameObject emptyPiece;

        private bool won;
        private bool displayedOverlay;
        [HideInInspector]
        public bool winned;
        [HideInInspector]
        public bool isGenerated;
        [SerializeField]
        private GameObject overlay;
        private GameObject overlayObj;
        private bool isShuffling;
        [SerializeField]
        private AudioClip[] winSounds;
        [SerializeField]
        private GameObject particles;

        public void initializeController(List<GameObject> basePieceList)
        {
            positions = new List<Vector3>();
            basePieces = new List<BasePiece3D>();
            pieces = basePieceList;
            foreach (GameObject obj in pieces)
            {
                positions.Add(obj.transform.position);
                if (obj.GetComponent<BasePiece3D>() != null)
                {
                    basePieces.Add(obj.GetComponent<BasePiece3D>());
                }
            }
            isShuffling = true;
        }

        public void Shuffle()
        {
            int moves = 0;
            // Only successful slides are counted, so the loop keeps drawing random tiles until
            // difficulty legal moves have been made. Because every move is a legal slide starting
            // from the solved layout, the result can always be solved again.
            while (moves < difficulty)
            {
                if (basePieces[Random.Range(0, basePieces.Count)].Slide())
                {
                    moves++;
                }
            }
        }

        public bool CheckWin()
        {
            bool win = true;
            foreach (BasePiece3D obj in basePieces)
            {
                // Every tile is checked without stopping early, and the board counts as solved
                // only when each tile sits in its home slot.
                if (obj.type != obj.position)
                {
                    win = false;
                }
            }
            return win;
        }

        private void Update()
        {
            if (SlideGlobals.goToNextLevel)
            {
                Destroy(overlayObj);
                SlideGlobals.goToNextLevel = false;
                won = false;
                displayedOverlay = false;
                frame.GetComponent<SpriteRenderer>().enabled = false;
                winned = false;
                GameObject[] fairies = GameObject.FindGameObjectsWithTag("Victory");
                for (int i = 0; i < fairies.Length; i++)
                {
                    fairies[i].GetComponent<Fairy>().destroyThis = true;
                }
            }
            if (isShuffling)
            {
                // A random walk can end back on the solved layout, so the shuffle is repeated
                // until it does not.
                while (CheckWin())
                {
                    Shuffle();
                }
                isShuffling = false;
            }
            // won is only set at the end of an Update, so this celebration runs on the frame after
            // the win is detected, and displayedOverlay limits it to once.
            if (won && !displayedOverlay)
            {
                GetComponent<AudioSource>().clip = winSounds[Random.Range(0, winSounds.Length)];
                GetComponent<AudioSource>().Play();
                SlideGlobals.disableLevelButtons = true;
                overlayObj = Instantiate(overlay);
                Instantiate(particles, Vector3.zero, Quaternion.identity);
                frame.GetComponent<SpriteRenderer>().enabled = true;
                displayedOverlay = true;
            }
            bool win = CheckWin();
            // The !won test means the collider shutdown and the fade-in trigger happen once per
            // win.
            if (win && !won && !isShuffling)
            {
                winned = true;
                foreach (GameObject obj in pieces)
                {
                    if (obj.GetComponent<BoxCollider2D>() != null)
                    {
                        obj.GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                won = true;
                emptyPiece.GetComponent<EmptyPiece>().win = true;
            }
        }
    }
}
