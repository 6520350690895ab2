/*
 * xUnit tests that rebuild the example's scene with obstacle and blackhole prefabs scaled 2 and 3,
 * run Awake and Start, then drive frames by moving the player's body to a height and sending
 * Update and LateUpdate. Each check reads the spawner's clones by name, their heights and newest
 * scale, or the wall's position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    private GameObject player, wall, spawner;
    private Rigidbody2D body;

    void Build(bool withPlayer = true)
    {
        // The field is static, so it outlives each test; clearing it keeps the no-player test from
        // seeing an earlier test's body.
        Player.playerRB = null;
        player = new GameObject("Player");
        if (withPlayer)
        {
            body = player.AddComponent<Rigidbody2D>();
            player.AddComponent<Player>();
        }
        wall = new GameObject("Wall");
        wall.transform.position = new Vector3(-3, 0, 0);
        wall.AddComponent<WallFollow>().player = withPlayer ? player.transform : null;
        var obstacle = new GameObject("Obstacle");
        obstacle.transform.localScale = new Vector3(2, 2, 2);
        var blackhole = new GameObject("Blackhole");
        blackhole.transform.localScale = new Vector3(3, 3, 3);
        spawner = new GameObject("Spawner");
        spawner.AddComponent<SpawningObstacle>().obstacles = new[] { obstacle, null, blackhole };
        Send("Awake");
        Send("Start");
    }

    // Unity sets no order between objects: the spawner starts first, the player updates first.
    void Send(string message)
    {
        foreach (var gameObject in message == "Start" ? new[] { spawner, wall, player } : new[] { player, wall, spawner })
        {
            gameObject.SendMessage(message);
        }
    }

    void Frame(float height)
    {
        body.position = new Vector2(0, height);
        Send("Update");
        Send("LateUpdate");
    }

    /// <summary>
    /// Clones are matched by the "(Clone)" suffix that the stub's Instantiate adds, in the
    /// spawner's child order.
    /// </summary>
    Transform[] Children(string name) =>
        spawner.transform.Cast<Transform>().Where(child => child.gameObject.name == name + "(Clone)").ToArray();

    float[] Heights(string name) => Children(name).Select(child => child.position.y).ToArray();

    [Fact]
    public void ObstaclesStayFiveAheadSizedByHeight()
    {
        Build();
        Assert.Equal(new[] { 5f, 10, 15, 20, 25 }, Heights("Obstacle"));
        Assert.All(Children("Obstacle"), child => Assert.InRange(child.position.x, -2.6f, 2.6f));
        Frame(12);
        Assert.Equal(new[] { 5f, 10, 15, 20, 25 }, Heights("Obstacle"));
        Frame(12.5f);
        // A frame at 12.5 drops the obstacle at 5 and adds one at 30, while a frame at 12 changed
        // nothing.
        Assert.Equal(new[] { 10f, 15, 20, 25, 30 }, Heights("Obstacle"));
        foreach (var (height, scale) in new[] { (100f, 1.5f), (200f, 1.25f), (300f, 1f), (400f, 0.75f) })
        {
            Frame(height);
            Assert.Equal(scale, Children("Obstacle").Last().localScale.x);
        }
    }

    [Fact]
    public void BlackholesMoveUpSizedByHeight()
    {
        Build();
        Assert.Equal(new[] { 117.5f, 132.5f, 147.5f }, Heights("Blackhole"));
        Frame(124.5f);
        Assert.Equal(new[] { 117.5f, 132.5f, 147.5f }, Heights("Blackhole"));
        foreach (var (height, scale) in new[] { (125f, 3f), (200f, 0.45f), (400f, 0.5f) })
        {
            Frame(height);
            Assert.Equal(scale, Children("Blackhole").Last().localScale.x);
        }
        // After these three frames the heights have each moved up by 45, three steps of 15.
        Assert.Equal(new[] { 162.5f, 177.5f, 192.5f }, Heights("Blackhole"));
    }

    [Fact]
    public void WallKeepsItsXAtThePlayersHeight()
    {
        Build();
        Frame(12.5f);
        Assert.Equal(new Vector3(-3, 12.5f, 0), wall.transform.position);
    }

    [Fact]
    public void NothingMovesWithoutAPlayer()
    {
        Build(withPlayer: false);
        // Frame is not used here: with no player, body stays null, so the messages are sent
        // directly.
        Send("Update");
        Send("LateUpdate");
        Assert.Equal(new[] { 117.5f, 132.5f, 147.5f }, Heights("Blackhole"));
        // The wall keeps its starting place when it has no player.
        Assert.Equal(new Vector3(-3, 0, 0), wall.transform.position);
    }
}
