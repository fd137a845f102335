/*
 * Moves a clickable sprite along a sine path; a click plays a random clip from fairySounds and
 * spawns sparklyPrefab where it stands. Ordinary instances travel sideways and get a new y from x
 * each frame, while victory instances rise and get a new x from y. Setting destroyThis from
 * outside removes the object on its next Update, which Slide.Controller does for objects tagged
 * Victory.
 */
using UnityEngine;
public class Fairy : MonoBehaviour
{
    private float height;
    private float width;
    public float moveSpeed;
    public float waveLength;
    public float waveHeight;
    public bool isVictoryObject;
    private bool goingLeft;
    private float startY;
    private float startX;
    [SerializeField]
    private GameObject sparklyPrefab;
    [SerializeField]
    private AudioClip[] fairySounds;
    public bool bouncing;
    public bool destroyThis;

    private void Start()
    {
        height = GetComponent<SpriteRenderer>().sprite.bounds.size.y;
        width = GetComponent<SpriteRenderer>().sprite.bounds.size.x;
        startY = transform.position.y;
        startX = transform.position.x;
        if (!isVictoryObject)
        {
            // A fairy that starts past the right edge of the screen heads left, and one with world
            // x below 1 heads right. Any other fairy keeps goingLeft at its default false, so it
            // also heads right.
            if (Camera.main.WorldToScreenPoint(transform.position).x > Screen.width)
            {
                goingLeft = true;
            }
            else if (transform.position.x < 1)
            {
                goingLeft = false;
            }
        }
    }

    private void Update()
    {
        if (!isVictoryObject)
        {
            if (!bouncing)
            {
                // y is set to startY minus sin(x / waveLength * waveHeight), so the fairy swings
                // one unit either side of startY and waveHeight only sets how tight the wave is.
                // With waveLength 2 and waveHeight 1, x = π gives y = startY − 1.
                transform.position = new Vector2(transform.position.x, -(Mathf.Sin(transform.position.x / waveLength * waveHeight) - startY));
                if (goingLeft)
                {
                    transform.Translate(-moveSpeed * Time.deltaTime, 0, 0);
                }
                else
                {
                    transform.Translate(moveSpeed * Time.deltaTime, 0, 0);
                }
            }
        }
        else
        {
            if (!bouncing)
            {
                transform.position = new Vector2(-(Mathf.Sin(transform.position.y / waveLength * waveHeight) - startX), transform.position.y);
            }
            // The climb keeps going even while bouncing is set; only the sideways wave pauses.
            transform.Translate(0, moveSpeed * Time.deltaTime, 0);
        }
        if (destroyThis)
        {
            Destroy(gameObject);
        }
    }
    private void OnMouseDown()
    {
        AudioSource source = GetComponent<AudioSource>();
        // fairySounds needs at least one clip, and the int overload of Random.Range excludes its
        // upper bound, so any index in the array can be picked.
        source.clip = fairySounds[Random.Range(0, fairySounds.Length)];
        source.Play();
        Instantiate(sparklyPrefab, transform.position, Quaternion.identity);
    }
    private void OnBecameInvisible()
    {
        // Leaving the screen destroys the sprite, once its clip's length has passed if its sound is
        // still playing, so a playing clip is not cut off.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject, GetComponent<AudioSource>().clip.length);
        }
    }
}
