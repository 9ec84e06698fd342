// Plays the Game scene for half a minute of game time: swipes right, left and up, touches a
// crystal and a shield, and at last hits an obstacle. Every figure printed comes from the game.
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;

UnityEngine.Random.InitState(1);
var scene = GameScene.Build();
GameObject Ahead(string name) => Engine.objects.Where(o => o.name == name && o.transform.position.z > scene.box.transform.position.z)
    .OrderBy(o => o.transform.position.z).FirstOrDefault();
int Count(string name) => Engine.objects.Count(o => o.name == name);

for (int second = 1; second <= 30; second++)
{
    if (second == 3) GameScene.Swipe(400, 0);
    if (second == 5) GameScene.Swipe(-400, 0);
    if (second == 7) GameScene.Swipe(0, 400);
    if (second == 8) scene.Land(scene.box);
    if (second == 10 && Ahead("Crystal(Clone)") is GameObject crystal) scene.Contact(crystal);
    if (second == 9 && Ahead("Shield(Clone)") is GameObject shield) scene.Contact(shield);
    if (second == 29 && Ahead("ObstacleBox") is GameObject obstacle) scene.Contact(obstacle);
    for (int frame = 0; frame < 60; frame++) scene.Frame();
    var at = scene.box.transform.position;
    Console.WriteLine($"{second,2} s  z {at.z,6:0.0}  x {at.x,4:0.0}  y {at.y,4:0.0}  " +
        $"Score {PlayerPrefs.GetInt("Score"),3}  Level {PlayerPrefs.GetInt("Level")}  Crystals {PlayerPrefs.GetInt("Crystals")}  " +
        $"obstacles {Count("ObstacleBox")}  crystals {Count("Crystal(Clone)")}  ramps {Count("Ramp(Clone)")}  " +
        $"tunnels {Count("Tunnel(Clone)")}  shields {Count("Shield(Clone)")}  shield on {scene.over.shield}");
}
Console.WriteLine($"Run ended: {scene.over.isEnd}  Highscore {PlayerPrefs.GetFloat("Highscore"):0.0}");
PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_highscores);
