/*
 * Builds the tutorial scene by hand inside Engine.Load, wiring the lesson scripts to the box's
 * Movement2, then steps the engine until each lesson is ready. It checks that the first swipe of a
 * lesson only sets its flag, while the second performs the move and opens the next lesson. The
 * last lesson saves TutorialDone and loads Game. Smaller tests cover skipping, the colour pulse
 * and a button that logs while held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tutorial scene and the small UI pieces.
public class TutorialTests : GameTest
{
    /// <summary>
    /// Steps at most 6000 times, stopping once done holds, so a condition that never becomes true
    /// fails the assert instead of hanging.
    /// </summary>
    static void StepUntil(System.Func<bool> done)
    {
        for (int n = 0; n < 6000 && !done(); n++) Engine.Step();
        Assert.True(done());
    }

    [Fact]
    public void LessonsTypeOutAndTheFirstSwipeOfEachMovesOn()
    {
        Movement2 mv2 = null;
        Rigidbody rb = null;
        Text intro = null, jumpText = null;
        GameObject box = null, jumpLesson = null, laneLesson = null, last = null;
        Engine.Load(() =>
        {
            box = new GameObject("Cube") { tag = "Cube" };
            rb = box.Add<Rigidbody>();
            var introObject = new GameObject("Intro");
            jumpLesson = new GameObject("JumpLesson") { activeSelf = false };
            laneLesson = new GameObject("LaneLesson") { activeSelf = false };
            last = new GameObject("Last") { activeSelf = false };
            mv2 = box.Add<Movement2>(("jumpforce", 350f), ("rb", rb), ("box", box.transform), ("camera_animt", new GameObject("Camera").Add<Animator>()),
                ("tx1", jumpLesson), ("tx2", laneLesson), ("tx3", last));
            intro = introObject.Add<Text>();
            introObject.Add<AnimatedText>(("message", "Hi"), ("message2", "b"), ("message3", "c"), ("textComp", intro), ("tx1", introObject), ("tx2", jumpLesson));
            jumpText = jumpLesson.Add<Text>();
            jumpLesson.Add<animatedTx2>(("message", "a"), ("message2", "b"), ("message3", "c"), ("message4", "d"), ("message5", "e"),
                ("message6", "f"), ("message7", "g"), ("textComp", jumpText), ("mv2", mv2));
            laneLesson.Add<animTxt3>(("message", "a"), ("message2", "b"), ("message3", "c"), ("textComp", laneLesson.Add<Text>()), ("mv2", mv2));
            last.Add<txtanim4>(("message", "a"), ("message2", "b"), ("message3", "c"), ("textComp", last.Add<Text>()));
        });
        // Touching a collider tagged Ground puts the box on the ground so the jump lesson can
        // work.
        box.SendMessage("OnCollisionEnter", new Collision(new GameObject("Ground") { tag = "Ground" }.AddComponent<BoxCollider>()));

        // The intro types out one character at a time, starting with H.
        StepUntil(() => !string.IsNullOrEmpty(intro.text));
        Assert.Equal("H", intro.text);
        // The first upward swipe only sets UP: there is no lift yet, and the jump text has reached
        // its final lines.
        GameScene.Swipe(0, 300);
        StepUntil(() => mv2.UP);
        Assert.Equal(0, rb.velocity.y);
        Assert.Equal("f\ng\n", jumpText.text);
        // The second swipe jumps, hides the jump lesson and opens the lane lesson.
        GameScene.Swipe(0, 300);
        Engine.Run(0.1f);
        Assert.True(rb.velocity.y > 0);
        Assert.False(jumpLesson.activeSelf);
        Assert.True(laneLesson.activeSelf);

        // The lane lesson works the same way: the first right swipe sets RIGHT, and the second
        // moves the box to x 2 and opens the last lesson.
        GameScene.Swipe(300, 0);
        StepUntil(() => mv2.RIGHT);
        Assert.Equal(0, box.transform.position.x);
        GameScene.Swipe(300, 0);
        Engine.Run(0.5f);
        Assert.Equal(2, box.transform.position.x);
        Assert.False(laneLesson.activeSelf);
        Assert.True(last.activeSelf);

        // The last lesson finishes by saving TutorialDone as 1 and loading Game.
        StepUntil(() => SceneManager.GetActiveScene().name == "Game");
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
    }

    [Fact]
    public void SkipSavesTutAndLoadsTheMainMenu()
    {
        // Skip saves tut as 2 and loads MainMenu.
        new GameObject("Skip").AddComponent<SkipTutorial>().Skip();
        Assert.Equal(2, PlayerPrefs.GetInt("tut"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TextPulsesRedToBlackAndAHeldButtonLogs()
    {
        // The red channel goes from half at 0.5 s to zero at 1 s.
        var text = new GameObject("Text").AddComponent<Text>();
        new GameObject("Pulse").AddComponent<ColorChange>().tx = text;
        Engine.Run(0.5f);
        Assert.Equal(new Color(0.5f, 0, 0), text.color);
        Engine.Run(0.5f);
        Assert.Equal(Color.black, text.color);

        var button = new GameObject("Button").AddComponent<buttonscript>();
        // While held, the button logs Hello once per frame, giving two lines for two frames; after
        // release a step logs nothing, and carriage returns are dropped so the output compares the
        // same on any platform.
        button.OnClick();
        Assert.Equal("Hello\nHello\n", Output(() => Engine.Run(2f / 60)).Replace("\r", ""));
        button.OnRelease();
        Assert.Equal("", Output(Engine.Step));
    }
}
