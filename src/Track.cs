using UnityEngine;

/// <summary>
/// One of the two track pieces, track1 and track2, placed length apart. Each moves left at
/// GameManager.scrollingSpeed, so 0 stops it, and once a whole length past the start it moves to the back
/// of the other piece.
/// </summary>
public class Track : MonoBehaviour
{
    public float length = 10f;
    Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.position;
    }
    void Update()
    {
        transform.position += Vector3.left * GameManager.instance.scrollingSpeed * Time.deltaTime;
        if (transform.position.x <= -length)
            transform.position += Vector3.right * 2 * length;
    }
    public void doContinue()
    {
        transform.position = startPosition;
    }
}
