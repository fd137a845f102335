/*
 * Collects every object tagged Trash when the scene starts and tracks them in a list. Each piece
 * removes itself through DeleteTrash, then calls UpdateTrashList, so the count is taken after the
 * removal. When the count reaches zero, the object named Panel is destroyed and the overlay prefab
 * is spawned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Recycling
{
    public class Controller : MonoBehaviour
    {
        [SerializeField] private int trashCount;
        [SerializeField] private List<GameObject> trashObjects;
        [SerializeField] private GameObject overlay;

        private void Start()
        {
            // Only objects carrying the tag when Start runs are counted.
            trashObjects = GameObject.FindGameObjectsWithTag("Trash").ToList();
            trashCount = trashObjects.Count;
        }

        private void Update()
        {

        }

        public void DeleteTrash(GameObject g)
        {
            trashObjects.Remove(g);
            DestroyObject(g);
        }

        public void UpdateTrashList()
        {
            trashCount = trashObjects.Count;
            if (trashCount == 0)
            {
                Destroy(GameObject.Find("Panel"));
                Instantiate(overlay);
            }
        }
    }
}
