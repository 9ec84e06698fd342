/*
 * Calls the main menu scripts' handlers and StateMachineBehaviour exits directly, using
 * Engine.Load or Step where a script acts on start or update. Shop scripts spend the Crystals
 * value in PlayerPrefs and write an ownership key plus the chosen GroundMat or Cube, and lock
 * scripts read those keys back. The leaderboard test plays a short game first so that a score has
 * been reported before the board is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The main menu's shop, crystal count, leaderboard and animation states.
public class MenuTests : GameTest
{
    [Fact]
    public void GroundIsBoughtWithEnoughCrystalsShakesWithTooFewAndIsSelectedOnceOwned()
    {
        Animator animt = null, shake = null;
        SelectGround red = null;
        SelectGroundWhite white = null;
        GameObject locked = null;
        Engine.Load(() =>
        {
            var shop = new GameObject("Shop");
            animt = shop.Add<Animator>();
            shake = new GameObject("Panel").Add<Animator>();
            // Red ground costs 50 and selects GroundMat 2; white has no cost and selects 0.
            red = shop.Add<SelectGround>(("animt", animt), ("animt2", shake), ("cost", 50), ("name", "RedGround"), ("index", 2), ("trigger", "Red"));
            white = shop.Add<SelectGroundWhite>(("animt", animt), ("index", 0), ("trigger", "White"));
            locked = new GameObject("Lock");
            shop.Add<GroundLockUpdate>(("locked", locked), ("name", "RedGround"));
        });
        // With 20 crystals the purchase fails: the panel shakes, nothing is spent or owned, and
        // the lock stays shown.
        PlayerPrefs.SetInt("Crystals", 20);
        red.Selected();
        Assert.True(shake.GetBool("Shake"));
        Assert.False(animt.GetBool("Red"));
        Assert.Equal((20, 0, 0), (PlayerPrefs.GetInt("Crystals"), PlayerPrefs.GetInt("RedGround"), PlayerPrefs.GetInt("GroundMat")));
        Engine.Run(0.1f);
        Assert.True(locked.activeSelf);

        // With 80 crystals, 50 are spent, leaving 30, and RedGround becomes owned and selected;
        // choosing it again later is free, and the lock hides on the next update.
        PlayerPrefs.SetInt("Crystals", 80);
        red.Selected();
        Assert.Equal((30, 1, 2), (PlayerPrefs.GetInt("Crystals"), PlayerPrefs.GetInt("RedGround"), PlayerPrefs.GetInt("GroundMat")));
        Assert.True(animt.GetBool("Red"));
        white.Selected();
        Assert.Equal(0, PlayerPrefs.GetInt("GroundMat"));
        Assert.True(animt.GetBool("White"));
        red.Selected();
        Assert.Equal((30, 2), (PlayerPrefs.GetInt("Crystals"), PlayerPrefs.GetInt("GroundMat")));
        Engine.Run(0.1f);
        Assert.False(locked.activeSelf);
    }

    [Fact]
    public void SkinsAreBoughtAndEquippedOrTheTooFewFeedbackShows()
    {
        var bought = new GameObject("Skin").AddComponent<Animator>();
        var play = new GameObject("Panel").AddComponent<Animator>();
        var tooFew = new GameObject("TooFew").AddComponent<Text>();
        tooFew.enabled = false;
        // Both skins cost 300 and share the bought animator, the panel and the too-few text.
        var sky = new GameObject("Sky").AddComponent<SelectSky>().Set(("animt", bought), ("animt2", play), ("tx", tooFew), ("cost", 300));
        var wood = new GameObject("Wood").AddComponent<SelectWood>().Set(("animt", bought), ("animt2", play), ("tx", tooFew), ("cost", 300));

        // 100 crystals are too few: the panel's Play flag and the text show, and nothing else
        // changes.
        PlayerPrefs.SetInt("Crystals", 100);
        sky.Selected();
        Assert.True(play.GetBool("Play") && tooFew.enabled);
        Assert.False(bought.GetBool("Bought"));
        Assert.Equal((100, 0, 0), (PlayerPrefs.GetInt("Crystals"), PlayerPrefs.GetInt("Sky"), PlayerPrefs.GetInt("Cube")));

        // 700 buys sky for 300 and selects Cube 4; wood then takes the remaining 300 and selects
        // Cube 8, and reselecting the owned sky is free.
        PlayerPrefs.SetInt("Crystals", 700);
        sky.Selected();
        Assert.Equal((400, 1, 4), (PlayerPrefs.GetInt("Crystals"), PlayerPrefs.GetInt("Sky"), PlayerPrefs.GetInt("Cube")));
        Assert.True(bought.GetBool("Bought"));
        wood.Selected();
        Assert.Equal((100, 1, 8), (PlayerPrefs.GetInt("Crystals"), PlayerPrefs.GetInt("Wood"), PlayerPrefs.GetInt("Cube")));
        sky.Selected();
        Assert.Equal((100, 4), (PlayerPrefs.GetInt("Crystals"), PlayerPrefs.GetInt("Cube")));

        // BoughtEnd and StopLoop both clear Bought when their state ends.
        foreach (StateMachineBehaviour end in new StateMachineBehaviour[] { new BoughtEnd(), new StopLoop() })
        {
            bought.SetBool("Bought", true);
            end.OnStateExit(bought, default, 0);
            Assert.False(bought.GetBool("Bought"));
        }
    }

    [Fact]
    public void EachSkinLockShowsUntilItsKeyIsOne()
    {
        var keys = new List<(GameObject, string)>();
        Engine.Load(() =>
        {
            // Makes one lock object with the text and image it toggles, and records it with the
            // key that should unlock it.
            GameObject Lock<T>(string key) where T : Component, new()
            {
                var o = new GameObject(key);
                o.Add<T>(("tx", o.Add<Text>()), ("rimg", o.Add<RawImage>()));
                keys.Add((o, key));
                return o;
            }
            Lock<SkyLock>("Sky");
            Lock<WoodLock>("Wood");
            Lock<BlueLock>("Blue");
            Lock<GoldLock>("Gold");
            Lock<GreenLock>("Green");
            Lock<LavaLock>("Lava");
            // The dots lock uses the Triangles key, and the cube lock gets its key through name.
            Lock<DotsLock>("Triangles");
            Lock<CubesLockUpdate>("Spider").GetComponent<CubesLockUpdate>().Set(("name", "Spider"));
        });
        // Before any key is set every lock shows; after each key is set to 1, one update hides
        // them all.
        Engine.Step();
        Assert.All(keys, k => Assert.True(k.Item1.GetComponent<Text>().enabled && k.Item1.GetComponent<RawImage>().enabled));
        foreach (var (_, key) in keys) PlayerPrefs.SetInt(key, 1);
        Engine.Step();
        Assert.All(keys, k => Assert.False(k.Item1.GetComponent<Text>().enabled || k.Item1.GetComponent<RawImage>().enabled));
    }

    [Fact]
    public void MenuShowsTheSavedCrystalsWhenItOpens()
    {
        PlayerPrefs.SetInt("Crystals", 42);
        var count = new GameObject("Crystals").AddComponent<Text>();
        count.gameObject.Add<CrystalUpdateMenu>(("tx", count));
        // One step lets CrystalUpdateMenu copy the saved count into its text.
        Engine.Step();
        Assert.Equal("42", count.text);
    }

    [Fact]
    public void LeaderboardStateEndShowsTheBoardWithTheReportedScore()
    {
        var game = GameScene.Build();
        Run(game, 0.2f);
        // One frame at z 321 sets the score to 321, then dropping below zero ends the run and
        // reports that score.
        game.box.transform.position = new Vector3(0, 0.5f, 321);
        game.Frame();
        game.box.transform.position = new Vector3(0, -1, 321);
        game.Frame();
        var button = new GameObject("Leaderboard").AddComponent<Animator>();
        button.SetBool("clicked", true);
        StateMachineBehaviour state = new LeaderboardClicked();
        // The state's exit prints the board and the score to the console, where Output captures
        // them, and clears clicked.
        var shown = Output(() => state.OnStateExit(button, default, 0));
        Assert.False(button.GetBool("clicked"));
        Assert.Equal($"Leaderboard {GPGSIds.leaderboard_highscores}: 321", shown.Trim());
    }

    [Fact]
    public void StatesLoadTheGameOrClearTheirFlagWhenTheyEnd()
    {
        foreach (StateMachineBehaviour play in new StateMachineBehaviour[] { new FadeInMenu(), new A() })
        {
            // MainMenu is loaded first so the check can only pass if the state exit switches to
            // Game.
            SceneManager.LoadScene("MainMenu");
            play.OnStateExit(new GameObject("Fade").AddComponent<Animator>(), default, 0);
            Assert.Equal("Game", SceneManager.GetActiveScene().name);
        }
        var animator = new GameObject("Popup").AddComponent<Animator>();
        // SuperJump and CrystalCollected each clear their own flag on exit.
        foreach (var (state, flag) in new (StateMachineBehaviour, string)[] { (new SuperJump(), "superjump"), (new CrystalCollected(), "collected") })
        {
            animator.SetBool(flag, true);
            state.OnStateExit(animator, default, 0);
            Assert.False(animator.GetBool(flag));
        }
    }
}
