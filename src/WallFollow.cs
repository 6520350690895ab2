using UnityEngine;

public class WallFollow : MonoBehaviour
{
    public Transform player;

    // Update is called once per frame
    void LateUpdate()
    {
        if (player != null)
        {
            // Keeps its own x and tracks only the player's height.
            transform.position = new Vector2(transform.position.x, player.position.y);
        }
    }
}
