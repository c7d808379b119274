using UnityEngine;

/// <summary>
/// Moves the object left every frame and destroys it 10 seconds after Start.
/// </summary>
public class Move : MonoBehaviour
{
    int frame;
    float speed = 0.16f;

    void Start()
    {
        Destroy(gameObject, 10);
    }

    void Update()
    {
        frame += 1;
        //It is up to speed that is faster and faster
        transform.Translate(Vector2.left * speed);
        if (frame > 2000000)
        {
            speed += 0.1f;
        }
    }
}
