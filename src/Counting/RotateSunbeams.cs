/*
 * Spins the object about its local z-axis at `speed` degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

namespace Counting {
public class RotateSunbeams : MonoBehaviour {
    [SerializeField]
    float speed = 5f;

    void Update() {
        transform.Rotate(new Vector3(0, 0, Time.deltaTime * speed));
    }
}
}
