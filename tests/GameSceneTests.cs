/*
 * Builds the game scene fresh in each test and advances it with Run, one Frame per sixtieth of a
 * second, then checks movement, spawning, pickups, crashes and saved settings through the fields
 * GameScene exposes. Teleport moves the box along the track so that spawners driven by distance
 * fire without running the whole course. Contact, Land and SendMessage act as collisions. Settings
 * the scene reads at start are written to PlayerPrefs before Build, and others are changed mid-run
 * to show they are read when used.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The Game scene that the example builds, run frame by frame.
public class GameSceneTests : GameTest
{
    // Puts the box on the track at z, as if it had run there.
    static void Teleport(GameScene s, float z) => s.box.transform.position = new Vector3(s.box.transform.position.x, 0.5f, z);

    /// <summary>
    /// Reads the material names of a crystal's first four children in child order, so a test can
    /// check the alternating two-tone pattern.
    /// </summary>
    static string[] Colours(GameObject crystal) => Enumerable.Range(0, 4).Select(i => crystal.transform.GetChild(i).GetComponent<MeshRenderer>().material.name).ToArray();

    [Fact]
    public void BoxRunsAndScoreCameraSkyAndParticlesKeepWithIt()
    {
        var s = GameScene.Build();
        // Three seconds is 180 frames, and the box should cover more than 10 units of z in that
        // time.
        Run(s, 3);
        var at = s.box.transform.position;
        Assert.True(at.z > 10);
        // Score is the whole part of z, Distance keeps the exact float, and the on-screen text
        // shows the same whole number.
        Assert.Equal((int)at.z, PlayerPrefs.GetInt("Score"));
        Assert.Equal(at.z, PlayerPrefs.GetFloat("Distance"));
        Assert.Equal(((int)at.z).ToString(), s.scoreText.text);
        // The camera trails at a fixed offset of 3 up and 7 back, the sky stays 400 ahead, and the
        // particles sit on the box.
        Assert.Equal(new Vector3(at.x, at.y + 3, at.z - 7), s.camera.transform.position);
        Assert.Equal(at.z + 400, s.sky.transform.position.z);
        Assert.Equal(at, s.particles.transform.position);

        // With paused set, the forward drive stops, so after 60 more frames the z speed must be
        // below its earlier value.
        s.mv.paused = true;
        var speed = s.rb.velocity.z;
        Run(s, 1);
        Assert.True(s.rb.velocity.z < speed);
    }

    [Fact]
    public void SwipesChangeLaneOneAtATimeAndJumpOnlyFromTheGround()
    {
        var s = GameScene.Build();
        Run(s, 0.5f);
        // A 150-unit horizontal swipe is too short to count, so the box stays in the middle lane.
        GameScene.Swipe(150, 0);
        Run(s, 0.5f);
        Assert.Equal(0, s.box.transform.position.x);
        // Two right swipes in a row move the box only one lane: after 6 frames it is partway, and
        // after 24 it rests at x 2 rather than going past it.
        GameScene.Swipe(300, 0);
        GameScene.Swipe(300, 0);
        Run(s, 0.1f);
        Assert.InRange(s.box.transform.position.x, 0.1f, 1.9f);
        Run(s, 0.3f);
        Assert.Equal(2, s.box.transform.position.x);
        GameScene.Swipe(-300, 0);
        Run(s, 0.5f);
        Assert.Equal(0, s.box.transform.position.x);

        // An upward swipe from the ground lifts the box and tips it, so its rotation is no longer
        // zero.
        GameScene.Swipe(0, 300);
        Run(s, 0.1f);
        Assert.True(s.mv.inAir);
        Assert.NotEqual(default, s.box.transform.eulerAngles);
        var rise = s.rb.velocity.y;
        Assert.True(rise > 0);
        // A second upward swipe while airborne adds nothing, and gravity keeps lowering the
        // vertical speed.
        GameScene.Swipe(0, 300);
        Run(s, 0.1f);
        Assert.True(s.rb.velocity.y < rise);
        // Land acts as touching the ground: it clears inAir and the camera's jump flag.
        s.Land(s.box);
        Assert.False(s.mv.inAir);
        Assert.False(s.cameraAnimator.GetBool("jump"));
    }

    [Fact]
    public void LeavingARampStartsTheJumpAndSpaceJumps()
    {
        var s = GameScene.Build();
        // A collider tagged Ramp is enough: leaving it counts as taking off, and touching it again
        // counts as landing.
        var ramp = new GameObject("Ramp") { tag = "Ramp" }.AddComponent<BoxCollider>();
        s.box.SendMessage("OnCollisionExit", new Collision(ramp));
        Assert.True(s.mv.inAir);
        Assert.True(s.cameraAnimator.GetBool("jump"));
        s.box.SendMessage("OnCollisionEnter", new Collision(ramp));
        Assert.False(s.mv.inAir);
        Assert.False(s.cameraAnimator.GetBool("jump"));

        Run(s, 0.1f);
        // Back on the ground, holding space makes the box jump, so within six frames it is
        // airborne and rising.
        Input.key = "space";
        Run(s, 0.1f);
        Assert.True(s.mv.inAir);
        Assert.True(s.rb.velocity.y > 0);
    }

    [Fact]
    public void ObstacleFallsAheadInALaneAndIsRemovedWhenUnseen()
    {
        var s = GameScene.Build();
        // At z 120 the spawner has fired by 0.2 s: one box drops from above into one of the three
        // lanes at z 220, 100 ahead.
        Teleport(s, 120);
        Run(s, 0.2f);
        var obstacle = Find("ObstacleBox");
        Assert.Equal("Obstacle", obstacle.tag);
        Assert.Contains(obstacle.transform.position.x, new[] { -2f, 0f, 2f });
        Assert.Equal(220, obstacle.transform.position.z);
        Assert.True(obstacle.transform.position.y < 40);
        // Score is about 120 here, which is level 1, so the first material is used.
        Assert.Equal("mat1", obstacle.GetComponent<MeshRenderer>().material.name);
        Assert.Single(Engine.objects, o => o.name == "ObstacleBox");

        // After three seconds the obstacle rests at y 0.5; once the box is 180 units past it, the
        // next frames remove it.
        Run(s, 3);
        Assert.Equal(0.5f, obstacle.transform.position.y);
        Teleport(s, 400);
        Run(s, 0.1f);
        Assert.DoesNotContain(obstacle, Engine.objects);
    }

    [Fact]
    public void LevelFollowsTheScoreAndSetsMaterialAndPlace()
    {
        var s = GameScene.Build();
        // Pausing and clearing alive stop the run from rewriting Score, so the level logic reads
        // the values set below.
        s.mv.paused = true;
        s.score.alive = false;
        // Each pass moves 30 units further (131, 161 and on), so a fresh obstacle spawns and Last
        // picks it up.
        float mark = 101;
        // Score bands map to levels: 300 gives 1, 1500 gives 2, and so on up to 4500, which gives
        // 5; each level has its own material.
        foreach (var (score, level) in new[] { (300, 1), (1500, 2), (2500, 3), (3500, 4), (4500, 5) })
        {
            PlayerPrefs.SetInt("Score", score);
            Teleport(s, mark += 30);
            Run(s, 0.2f);
            Assert.Equal(level, PlayerPrefs.GetInt("Level"));
            var obstacle = Engine.objects.Last(o => o.name == "ObstacleBox");
            Assert.Equal($"mat{level}", obstacle.GetComponent<MeshRenderer>().material.name);
            var lanes = new[] { -2f, 0f, 2f };
            // Below level 5 an obstacle sits in a lane; at level 5 it lands between lanes, within
            // one unit of the centre.
            if (level < 5) Assert.Contains(obstacle.transform.position.x, lanes);
            else Assert.True(!lanes.Contains(obstacle.transform.position.x) && Mathf.Abs(obstacle.transform.position.x) <= 1);
        }
    }

    [Fact]
    public void LandedObstacleSlidesEdgeToEdgeOnceOnlyOverScore999()
    {
        var s = GameScene.Build();
        // Paused so the box stays near each teleport mark while obstacles fall and settle.
        s.mv.paused = true;
        Teleport(s, 101);
        Run(s, 0.2f);
        var still = Find("ObstacleBox");
        var lane = still.transform.position.x;
        // At a score near 101, a landed obstacle stays in its lane.
        Run(s, 4);
        Assert.Equal(0.5f, still.transform.position.y);
        Assert.Equal(lane, still.transform.position.x);

        // Score 1200 is over 999, so this obstacle slides sideways after landing; 20 seconds later
        // it rests between 2.9 and 2.95 from the centre and moves no further.
        s.score.alive = false;
        PlayerPrefs.SetInt("Score", 1200);
        Teleport(s, 131);
        Run(s, 0.2f);
        var sliding = Engine.objects.Last(o => o.name == "ObstacleBox");
        lane = sliding.transform.position.x;
        Run(s, 3);
        Assert.NotEqual(lane, sliding.transform.position.x);
        Run(s, 20);
        var end = sliding.transform.position.x;
        Assert.InRange(Mathf.Abs(end), 2.9f, 2.95f);
        Run(s, 1);
        Assert.Equal(end, sliding.transform.position.x);
    }

    [Fact]
    public void CrystalAppearsAheadAndCountsWhenTouched()
    {
        var s = GameScene.Build();
        // From z 60 a crystal is spawned within 1.1 s, more than 70 units ahead and yellow at this
        // distance.
        Teleport(s, 60);
        Run(s, 1.1f);
        var crystal = Find("Crystal(Clone)");
        Assert.True(crystal.transform.position.z > s.box.transform.position.z + 70);
        Assert.Equal(new[] { "yellow1", "yellow2", "yellow1", "yellow2" }, Colours(crystal));
        // With Sound at its default of 0, touching the crystal adds one, shows +1, sets the
        // collected flag and plays the sound.
        s.Contact(crystal);
        Assert.Equal(1, PlayerPrefs.GetInt("Crystals"));
        Assert.Equal("+1", s.collectedText.text);
        Assert.True(s.collectedAnimator.GetBool("collected"));
        Assert.True(s.collectedSound.isPlaying);
        // The crystal is removed, and the count text updated, only on the next frame.
        s.Frame();
        Assert.DoesNotContain(crystal, Engine.objects);
        Assert.Equal("1", s.crystalText.text);
    }

    [Fact]
    public void CrystalBandsSetColourAndGainAndTheSoundSettingIsKept()
    {
        var s = GameScene.Build();
        // Sound 1 mutes the pickup sound; the setting is read at contact, as the later switch to 0
        // shows.
        PlayerPrefs.SetInt("Sound", 1);
        // At 1500 crystals are green and worth 2; at 2500 they are blue and worth 3, taking the
        // total from 2 to 5.
        Teleport(s, 1500);
        Run(s, 1.1f);
        var green = Engine.objects.Last(o => o.name == "Crystal(Clone)");
        Assert.Equal(new[] { "green1", "green2", "green1", "green2" }, Colours(green));
        s.Contact(green);
        Assert.Equal(2, PlayerPrefs.GetInt("Crystals"));
        Assert.False(s.collectedSound.isPlaying);

        PlayerPrefs.SetInt("Sound", 0);
        Teleport(s, 2500);
        Run(s, 1.1f);
        var blue = Engine.objects.Last(o => o.name == "Crystal(Clone)");
        Assert.Equal(new[] { "blue1", "blue2", "blue1", "blue2" }, Colours(blue));
        s.Contact(blue);
        Assert.Equal(5, PlayerPrefs.GetInt("Crystals"));
        Assert.Equal("+3", s.collectedText.text);
        Assert.True(s.collectedSound.isPlaying);
    }

    [Fact]
    public void RampsAndTunnelsWithTheirPadAreSpawnedAheadAndRemovedWhenUnseen()
    {
        var s = GameScene.Build();
        // Paused so each spawned piece can be checked against the mark the box was moved to.
        s.mv.paused = true;
        Run(s, 0.2f);
        bool ramps = false, tunnels = false;
        // Marks 600 apart, starting at 700, are tried until both a ramp and a tunnel have turned
        // up, giving up at 10000.
        for (float z = 700; !(ramps && tunnels) && z < 10000; z += 600)
        {
            Teleport(s, z);
            Run(s, 1);
            if (Find("Ramp(Clone)") is GameObject ramp)
            {
                ramps = true;
                Assert.Equal("Ramp", ramp.tag);
                // A ramp sits 150 ahead, tilted -20 about x and scaled 7 by 1 by 15.
                Assert.Equal(z + 150, ramp.transform.position.z);
                Assert.Equal(new Vector3(-20, 0, 0), ramp.transform.eulerAngles);
                Assert.Equal(new Vector3(7, 1, 15), ramp.transform.localScale);
            }
            if (Find("Tunnel(Clone)") is GameObject tunnel)
            {
                tunnels = true;
                // A tunnel carries the Ground tag, and its jump pad lies 25 before it; touching
                // the pad launches the box upward faster than 15.
                Assert.Equal("Ground", tunnel.tag);
                var pad = Find("JumpPad(Clone)");
                Assert.Equal(tunnel.transform.position.z - 25, pad.transform.position.z);
                s.Contact(pad);
                Run(s, 0.1f);
                Assert.True(s.mv.inAir);
                Assert.True(s.cameraAnimator.GetBool("jump"));
                Assert.True(s.rb.velocity.y > 15);
                s.Land(s.box);
            }
            // Once the box is 300 units past the mark, every ramp, tunnel and pad is gone.
            Teleport(s, z + 300);
            Run(s, 0.1f);
            Assert.Null(Find("Ramp(Clone)") ?? Find("Tunnel(Clone)") ?? Find("JumpPad(Clone)"));
        }
        Assert.True(ramps && tunnels);
    }

    [Fact]
    public void ShieldShowsForThreeSecondsThenFadesForTwo()
    {
        var s = GameScene.Build();
        // From z 250 a shield pickup appears beyond z 340.
        Teleport(s, 250);
        Run(s, 1.1f);
        var pickup = Find("Shield(Clone)");
        Assert.True(pickup.transform.position.z > 340);
        s.Contact(pickup);
        Assert.True(s.sphere.enabled && s.shieldIcon.enabled && s.over.shield);
        var fade = s.sphere.GetComponent<Animator>();
        // The shield holds steady for three seconds: at 2.9 s the fade flag is still off, and at
        // 3.1 s it is on while the shield still protects.
        Run(s, 2.9f);
        Assert.DoesNotContain(pickup, Engine.objects);
        Assert.False(fade.GetBool("ending"));
        Run(s, 0.2f);
        Assert.True(fade.GetBool("ending"));
        Assert.True(s.over.shield);
        // After two more seconds of fading, the sphere, icon, shield state and flag are all off.
        Run(s, 2);
        Assert.False(s.sphere.enabled || s.shieldIcon.enabled || s.over.shield || fade.GetBool("ending"));

        // A second pickup 3.1 s after the first restarts the timer, so at 5.1 s after the first
        // pickup the shield is still up and not fading, although a single timer would have ended
        // at 5 s.
        Teleport(s, 1000);
        Run(s, 1.1f);
        s.Contact(Find("Shield(Clone)"));
        Run(s, 2);
        Teleport(s, 2000);
        Run(s, 1.1f);
        s.Contact(Find("Shield(Clone)"));
        Run(s, 2);
        Assert.True(s.sphere.enabled && s.shieldIcon.enabled && s.over.shield);
        Assert.False(fade.GetBool("ending"));
    }

    [Fact]
    public void ShieldLetsOneHitThroughAndNoneIsTakenAfterTheRunEnded()
    {
        var s = GameScene.Build();
        Teleport(s, 250);
        Run(s, 1.1f);
        // At least two obstacles must exist by now: the shield absorbs the first, and the second
        // ends the run.
        var obstacles = Engine.objects.Where(o => o.name == "ObstacleBox").ToList();
        s.Contact(Find("Shield(Clone)"));
        // The hit uses up the shield, with no end, no crash sound and the sphere turned off; on
        // the next frame the obstacle loses its collider.
        s.Contact(obstacles[0]);
        Assert.False(s.over.isEnd || s.crash.isPlaying || s.over.shield || s.sphere.enabled);
        s.Frame();
        Assert.Null(obstacles[0].GetComponent<Collider>());
        s.Contact(obstacles[1]);
        Assert.True(s.over.isEnd);

        // Once the run has ended, a shield pickup no longer turns the sphere on.
        Teleport(s, 1000);
        Run(s, 1.1f);
        var late = Find("Shield(Clone)");
        s.Contact(late);
        Assert.False(s.sphere.enabled);
    }

    [Fact]
    public void HittingAnObstacleEndsTheRunAndReportsTheScore()
    {
        var s = GameScene.Build();
        Teleport(s, 150);
        Run(s, 0.2f);
        // Without a shield or 100 crystals a hit ends the run: the crash plays, the music,
        // movement, scoring, particles and light stop, and the game over menu opens.
        s.Contact(Find("ObstacleBox"));
        Assert.True(s.crash.isPlaying);
        Assert.False(s.music.isPlaying);
        Assert.True(s.over.isEnd);
        Assert.False(s.mv.move || s.score.alive || s.particles.isPlaying || s.light.enabled || s.reviveMenu.activeSelf);
        Assert.True(s.gameOverMenu.activeSelf);
        // The score is reported to the leaderboard once, and Highscore takes the distance because
        // it beats the default of 0.
        Assert.Equal(new long[] { PlayerPrefs.GetInt("Score") }, PlayGamesPlatform.Instance.scores[GPGSIds.leaderboard_highscores]);
        Assert.Equal(s.score.distance, PlayerPrefs.GetFloat("Highscore"));

        var camera = s.camera.transform.position;
        var score = PlayerPrefs.GetInt("Score");
        // After the end, neither the camera nor the score changes.
        Run(s, 0.5f);
        Assert.Equal(camera, s.camera.transform.position);
        Assert.Equal(score, PlayerPrefs.GetInt("Score"));
        // Setting GameOver on CameraCinematic moves the camera 5 units forward in z over one
        // second, compared to three decimals.
        s.camera.GetComponent<CameraCinematic>().GameOver = true;
        Run(s, 1);
        Assert.Equal(camera.z + 5, s.camera.transform.position.z, 3);
    }

    [Fact]
    public void WithAHundredCrystalsTheReviveMenuOpensOnce()
    {
        // Crystals are saved before Build because the scene reads them when it starts.
        PlayerPrefs.SetInt("Crystals", 100);
        var s = GameScene.Build();
        Teleport(s, 200);
        Run(s, 0.3f);
        var obstacles = Engine.objects.Where(o => o.name == "ObstacleBox").ToList();
        s.Contact(obstacles[0]);
        // With 100 crystals the first hit opens the revive menu instead of ending the run; after
        // the menu is closed, a second hit neither reopens it nor ends the run.
        Assert.True(s.reviveMenu.activeSelf);
        Assert.False(s.mv.move || s.over.isEnd || s.gameOverMenu.activeSelf);
        s.reviveMenu.SetActive(false);
        s.Contact(obstacles[1]);
        Assert.False(s.reviveMenu.activeSelf || s.over.isEnd);
    }

    [Fact]
    public void LandingOnTopBouncesAndFallingBelowZeroCrashesWithoutLoweringTheHighscore()
    {
        // A saved Highscore of 5000 must survive a crash at distance 150.
        PlayerPrefs.SetFloat("Highscore", 5000);
        var s = GameScene.Build();
        Teleport(s, 150);
        Run(s, 0.2f);
        var obstacle = Find("ObstacleBox");
        // Coming down onto the obstacle from 2 units up counts as landing on top: the box bounces,
        // the obstacle's collider is removed and the run goes on.
        s.Land(obstacle);
        s.box.transform.position = new Vector3(0, 2, 150);
        s.Contact(obstacle);
        Run(s, 0.1f);
        Assert.False(s.over.isEnd);
        Assert.Null(obstacle.GetComponent<Collider>());
        Assert.True(s.cameraAnimator.GetBool("jump"));
        Assert.True(s.rb.velocity.y > 0);

        // Dropping below y 0 ends the run within one frame.
        s.box.transform.position = new Vector3(0, -1, 150);
        s.Frame();
        Assert.True(s.over.isEnd);
        Assert.Equal(5000, PlayerPrefs.GetFloat("Highscore"));
    }

    [Fact]
    public void ChosenGroundSetsTexturesAndUnseenTilesAndSceneryMoveAhead()
    {
        // GroundMat 2 gives the ground, ramp and tunnel the Red texture and the scenery the red
        // material.
        PlayerPrefs.SetInt("GroundMat", 2);
        var s = GameScene.Build();
        Assert.All(new[] { s.groundMat, s.rampMat, s.tunnelMat }, m => Assert.Equal("Red", m.mainTexture.name));
        Assert.All(s.scenery, c => Assert.Equal("red", c.GetComponent<MeshRenderer>().material.name));
        Run(s, 0.1f);
        // At z 90 the tile left behind is moved ahead to z 195, and the first scenery piece moves
        // to z 120 at a height between -25 and -16.
        Teleport(s, 90);
        Run(s, 0.1f);
        Assert.Equal(new Vector3(0, 0, 195), s.tiles[0].transform.position);
        Assert.Equal(255, PlayerPrefs.GetInt("Ground"));
        Assert.Equal(120, s.scenery[0].transform.position.z);
        Assert.InRange(s.scenery[0].transform.position.y, -25, -16);
    }

    [Fact]
    public void SavedCubeSetsSkinAndLightAndNegativeCrystalsBecomeZero()
    {
        // Cube 4 selects the sky skin with a cyan light, and a negative crystal count is raised to
        // zero on the first frame.
        PlayerPrefs.SetInt("Cube", 4);
        PlayerPrefs.SetInt("Crystals", -5);
        var s = GameScene.Build();
        s.Frame();
        Assert.Equal("sky", s.skin.material.name);
        Assert.True(s.light.enabled);
        Assert.Equal(Color.cyan, s.light.color);
        Assert.Equal(0, PlayerPrefs.GetInt("Crystals"));
    }

    [Fact]
    public void SoundSettingMutesTheMusicAndTheButtonFlipsIt()
    {
        // Sound 1 keeps the music off and shows the sound-off icon; the button flips the setting
        // to 0, swaps the icons and plays the click.
        PlayerPrefs.SetInt("Sound", 1);
        var s = GameScene.Build();
        s.Frame();
        Assert.False(s.music.isPlaying);
        Assert.True(s.soundOff.activeSelf && !s.soundOn.activeSelf);
        var button = Find("SoundButton");
        button.GetComponent<SoundBtn>().Clicked();
        button.GetComponent<ClickSound>().Click();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.True(s.soundOn.activeSelf && !s.soundOff.activeSelf);
        Assert.True(s.click.isPlaying);
    }
}
