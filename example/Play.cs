/*
 * Builds a scene of player, wall and spawner with blank prefabs and sends Awake, then Start, to
 * every object. For each command-line height it moves the player's body there, sends Update and
 * LateUpdate, and prints the wall's position and each child of the spawner.
 */
#:project ../src/Game.csproj
// The engine's part: the scene with blank art, Awake and Start, then a frame per height given.
using UnityEngine;

var player = new GameObject("Player");
var body = player.AddComponent<Rigidbody2D>();
player.AddComponent<Player>();
var wall = new GameObject("Wall");
wall.transform.position = new Vector3(-3, 0, 0);
wall.AddComponent<WallFollow>().player = player.transform;
var spawner = new GameObject("Spawner");
spawner.AddComponent<SpawningObstacle>().obstacles = new[] { new GameObject("Obstacle"), null, new GameObject("Blackhole") };
GameObject[] scene = { player, wall, spawner };

void Send(string message)
{
    foreach (var gameObject in scene)
    {
        gameObject.SendMessage(message);
    }
}

// Each message reaches all three objects before the next is sent, so every Awake runs before any
// Start.
Send("Awake");
Send("Start");
foreach (var arg in args)
{
    body.position = new Vector2(0, float.Parse(arg));
    Send("Update");
    Send("LateUpdate");
    Console.WriteLine($"height {arg}: wall x {wall.transform.position.x} y {wall.transform.position.y}");
    foreach (Transform child in spawner.transform)
    {
        Console.WriteLine($"  {child.gameObject.name} x {child.position.x:F2} y {child.position.y} scale {child.localScale.x}");
    }
}
