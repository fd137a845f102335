/*
 * Builds the puzzle board for the current level. It creates gridSize² instances, with the last one
 * as the empty piece. Each instance is scaled to fit the footprint of a 3×3 board, placed row by
 * row, and given its own material showing its cell of the level texture. Awake picks the grid size
 * and shuffle count from SlideGlobals.difficulty and builds the first board. The level methods
 * rebuild the board and refresh isMaxLevel and isMinLevel. The finished list goes to
 * Controller.initializeController, and its order defines the slot numbers.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Slide
{
    public class Generator : MonoBehaviour
    {
        [SerializeField]
        public int[] levelsPerGame;
        [SerializeField]
        private GameObject baseObject;
        [SerializeField]
        private GameObject emptyBaseObject;
        [SerializeField]
        private GameObject preview;
        [SerializeField]
        private Material prefabMat;
        public int gridSize = 3;
        private float wTiles;
        private float hTiles;
        private Controller control;
        private List<GameObject> objList;
        public int level;
        public bool isMaxLevel;
        public bool isMinLevel = true;

        private void Awake()
        {
            control = GetComponent<Controller>();
            switch (SlideGlobals.difficulty)
            {
                case Difficulty.EASY:
                    gridSize = 3;
                    control.difficulty = 22;
                    break;
                case Difficulty.NORMAL:
                    gridSize = 3;
                    control.difficulty = 300;
                    break;
                case Difficulty.HARD:
                    gridSize = 4;
                    control.difficulty = 2500;
                    break;
                default:
                    gridSize = 3;
                    control.difficulty = 22;
                    break;
            }
            GenerateGrid();
        }

        public void NextLevel()
        {
            // levelsPerGame is indexed by category, and moving past the last level of the current
            // category wraps back to level 0.
            if (level == levelsPerGame[(int)SlideGlobals.Category] - 1)
            {
                level = 0;
            }
            else
            {
                level += 1;
            }
            generate();
        }

        public void GoToLevel(int l)
        {
            level = l;
            generate();
        }

        public void PreviousLevel()
        {
            level -= 1;
            generate();
        }

        private void generate()
        {
            control.enabled = false;
            for (int i = 0; i < objList.Count; i++)
            {
                Destroy(objList[i]);
            }
            GenerateGrid();
            control.enabled = true;
            checks();
        }

        private void checks()
        {
            // A category with a single level has level 0 equal to its last level, so this branch
            // wins and reports isMaxLevel true and isMinLevel false.
            if (level == levelsPerGame[(int)SlideGlobals.Category] - 1)
            {
                isMaxLevel = true;
                isMinLevel = false;
            }
            else if (level == 0)
            {
                isMinLevel = true;
                isMaxLevel = false;
            }
            else
            {
                isMinLevel = false;
                isMaxLevel = false;
            }
        }

        private void GenerateGrid()
        {
            Resources.UnloadUnusedAssets();
            objList = new List<GameObject>();
            // count starts at −1 and is raised before use, so each cell gets i·gridSize + j. The
            // bottom-right cell, 15 on a 4×4 board, becomes the empty piece.
            int count = -1;
            for (int i = 0; i < gridSize; i++)
            {
                for (int j = 0; j < gridSize; j++)
                {
                    count++;
                    GameObject obj;
                    if (count == gridSize * gridSize - 1)
                    {
                        obj = Instantiate(emptyBaseObject);
                        obj.GetComponent<EmptyPiece>().control = gameObject;
                    }
                    else
                    {
                        obj = Instantiate(baseObject);
                        obj.GetComponent<BasePiece3D>().control = gameObject;
                        obj.GetComponent<BasePiece3D>().type = count;
                    }
                    obj.name += "_" + count;
                    Vector3 oldScale = obj.transform.localScale;
                    // Scaling by 3/gridSize keeps the board three prefab widths wide, and the
                    // depth scale is set to 0. On a 4×4 board with a prefab scale of 1, the scale
                    // becomes 0.75 and diff is 0.125. The shift then lines each smaller tile up
                    // with the corner the full-size tile would have had, with rows going down and
                    // columns going right.
                    obj.transform.localScale = new Vector3((obj.transform.localScale.x * 3) / gridSize, (obj.transform.localScale.y * 3) / gridSize, 0);
                    Vector3 diff = (oldScale - obj.transform.localScale) / 2;
                    float width = obj.transform.localScale.x;
                    float height = obj.transform.localScale.y;
                    obj.transform.Translate((width * j) - diff.x, -(height * i) + diff.y, 0);
                    wTiles = gridSize;
                    hTiles = gridSize;
                    float x = 1.0f / wTiles;
                    float y = 1.0f / hTiles;
                    float offsetX = (1f / gridSize) * j;
                    // Texture v grows upward while rows grow downward, so row i uses offset
                    // (gridSize − i − 1)/gridSize; the top row of a 3×3 board samples from 2/3
                    // upward.
                    float offsetY = (gridSize - (i + 1)) / wTiles;
                    // Each tile needs its own material copy because its texture offset differs; a
                    // shared material would show the same cell on every tile.
                    prefabMat = Instantiate(prefabMat);

                    obj.GetComponent<MeshRenderer>().material = prefabMat;

                    // PUZZLEMATERIALS is one flat list across all categories, so earlier
                    // categories' level counts are added first. With levelsPerGame {5,4,6},
                    // category 2 and level 1 read entry 10.
                    int categoryStart = 0;
                    for (int l = 0; l < (int)SlideGlobals.Category; l++)
                    {
                        categoryStart += levelsPerGame[l];
                    }

                    if ((int)SlideGlobals.Category != 0)
                    {
                        Texture2D texture = Resources.Load<Texture2D>(SlideGlobals.Category.ToString().ToLower() + "/" + SlideGlobals.PUZZLEMATERIALS[categoryStart + level]);
                        Debug.Log(SlideGlobals.Category.ToString().ToLower() + "/" + SlideGlobals.PUZZLEMATERIALS[categoryStart + level]);
                        prefabMat.SetTexture("_MainTex", texture);
                        preview.GetComponent<PreviewButton>().levelMaterial = texture;
                    }
                    else
                    {
                        Texture2D texture = Resources.Load<Texture2D>(SlideGlobals.Category.ToString().ToLower() + "/" + SlideGlobals.PUZZLEMATERIALS[categoryStart + level]);
                        prefabMat.SetTexture("_MainTex", texture);
                        preview.GetComponent<PreviewButton>().levelMaterial = texture;
                    }

                    if (SlideGlobals.difficulty == Difficulty.EASY)
                    {
                        preview.GetComponent<PreviewButton>().load = true;
                        preview.GetComponent<PreviewButton>().fadePreview = true;
                    }

                    prefabMat.SetTextureScale("_MainTex", new Vector2(x, y));
                    prefabMat.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
                    objList.Add(obj);

                    // The list is handed over only after the last cell, so its index matches each
                    // tile's slot and, for movable tiles, their type.
                    if (j == gridSize - 1 && i == gridSize - 1)
                    {
                        control.initializeController(objList);
                    }

                }
            }
        }
    }
}
