/*
 * Spawns a rolling set of obstacles and black holes ahead of the climbing player, and destroys the
 * oldest one as each new one appears. Start seeds five obstacle rows and three black holes. Update
 * reads the static Player fields and, when the player nears the top of a set, adds one item of
 * that kind and removes the first one in its list. Each kind keeps its own next height in spawnY
 * or spawnBlackholeY, and the lists work as queues, so their sizes stay as Start left them.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawningObstacle : MonoBehaviour
{
    /// <summary>
    /// Prefab slots: index 0 is used for obstacles and index 2 for black holes, so the array needs
    /// at least three entries.
    /// </summary>
    public GameObject[] obstacles;
    private int obstacleOnScreen = 5;
    public static GameObject spawnerGameobject;

    private int randomTypeObstacle;
    /// <summary>
    /// Vertical gap between obstacle rows; every height band sets it to 5.
    /// </summary>
    private float spawningDistance;
    /// <summary>
    /// Height of the newest obstacle row; starts at 0 and grows by spawningDistance on each spawn.
    /// </summary>
    private float spawnY;
    private List<GameObject> activeObstacles;
    private Vector3 spawnPosition;

    private List<GameObject> activeBlackhole;
    private float spawnBlackholeY = 102.5f;

    // Start is called before the first frame update
    void Start()
    {
        activeObstacles = new List<GameObject>();
        for (int i = 0; i < obstacleOnScreen; i++)
        {
            spawningObstacle();
        }

        activeBlackhole = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            spawningBlackhole();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Player.playerRB != null)
        {
            // Fires when the player's y, less 12, exceeds spawnY minus five spacings. With rows at
            // 5 to 25, that means y above 12.
            if (Player.playerRB.position.y - 12f > (spawnY - obstacleOnScreen * spawningDistance)) //-12: kepiting place
            {
                spawningObstacle();
                deletingObstacle();
            }

            // Each spawn raises spawnBlackholeY by 15. After Start it is 147.5, so the next hole
            // comes once y passes 124.5.
            if (Player.playerPosition.y > spawnBlackholeY - 23f)
            {
                spawningBlackhole();
                deletingBlackhole();
            }
        }        
    }

    void spawningObstacle()
    {
        // The y value stays 0 here, so adding spawnY later gives the row's final height.
        spawnPosition = new Vector3(Random.Range(-2.6f, 2.6f), 0, 1);
        GameObject newObstacle = Instantiate(obstacles[0], spawnPosition, Quaternion.identity);

        if (Player.playerRB != null)
        {
            // Scale follows the player's height at spawn time, not the row's own height; for
            // example, a player at 150 gives 1.25.
            if (Player.playerRB.position.y <= 100)
            {
                newObstacle.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                spawningDistance = 5f;
            }
            else if (Player.playerRB.position.y <= 200)
            {
                newObstacle.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                spawningDistance = 5f;
            }
            else if (Player.playerRB.position.y <= 300)
            {
                newObstacle.transform.localScale = new Vector3(1f, 1f, 1f);
                spawningDistance = 5f;
            }
            else if (Player.playerRB.position.y > 300)
            {
                newObstacle.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                spawningDistance = 5f;
            }

            //set parent    
            newObstacle.transform.SetParent(this.transform);

            // Advancing before placing puts the first row at 5, not 0.
            spawnY += spawningDistance;
            newObstacle.transform.position += Vector3.up * spawnY;
            activeObstacles.Add(newObstacle);
        }
    }

    void spawningBlackhole()
    {
        spawnPosition = new Vector3(Random.Range(-2.6f, 2.6f), 0, 1);
        GameObject newBlackhole = Instantiate(obstacles[2], spawnPosition, Quaternion.identity);

        // Below 200 the prefab's own scale is kept.
        if (Player.playerPosition.y >= 400)
        {
            newBlackhole.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }else if(Player.playerPosition.y >= 200)
        {
            newBlackhole.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
        }

        //set parent    
        newBlackhole.transform.SetParent(this.transform);

        // Raised before placing, so the three holes from Start land at 117.5, 132.5 and 147.5.
        spawnBlackholeY += 15f;
        newBlackhole.transform.position += Vector3.up * spawnBlackholeY;
        activeBlackhole.Add(newBlackhole);
    }

    void deletingObstacle()
    {
        // Removes the oldest entry; the list is never empty here because Update always spawns
        // before it deletes.
        Destroy(activeObstacles[0]);
        activeObstacles.RemoveAt(0);
    }

    void deletingBlackhole()
    {
        Destroy(activeBlackhole[0]);
        activeBlackhole.RemoveAt(0);
    }
}
