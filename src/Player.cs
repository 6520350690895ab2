using UnityEngine;

public class Player : MonoBehaviour
{
    public static Rigidbody2D playerRB;
    public static Vector3 playerPosition;

    // Awake, not Start: SpawningObstacle.Start needs the body.
    void Awake()
    {
        playerRB = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        playerPosition = transform.position;
    }
}
