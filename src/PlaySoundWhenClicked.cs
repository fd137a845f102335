/*
 * Plays the attached AudioSource when a mouse press on the collider is released.
 */
using UnityEngine;

public class PlaySoundWhenClicked : MonoBehaviour {

    void OnMouseUp() {
        GetComponent<AudioSource>().Play();
    }
}
