/*
 * Moves this object horizontally to the world x of the screen's right edge at startup.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
    void Start()
    {
        Vector2 pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));
        transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
    }
}
