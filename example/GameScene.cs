// The Game scene as its scene file would hold it: the game's own classes with their fields filled,
// and blank placeholders for art. It also does the engine's part that the stand-in leaves to the
// host: touches, landings on the track, contacts with the box and what the camera no longer sees.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Create runs inside Engine.Load with Awake held back, so every script finds its fields filled
/// before its Awake. After that, Frame, Land and Contact must be called in place of a bare
/// Engine.Step for landings, contacts and visibility messages to reach the scripts.
/// </summary>
public class GameScene
{
    public GameObject box, camera, sky, reviveMenu, gameOverMenu, soundOn, soundOff;
    public Rigidbody rb;
    public Movement mv;
    public GameOver over;
    public Score score;
    public Animator cameraAnimator, collectedAnimator;
    public MeshRenderer skin, sphere;
    public Light light;
    public ParticleSystem particles;
    public Text scoreText, crystalText, collectedText;
    public RawImage shieldIcon;
    public AudioSource music, crash, collectedSound, click;
    public Material groundMat, rampMat, tunnelMat;
    public GameObject[] tiles, scenery;
    /// <summary>
    /// Holds the objects that were last sent OnBecameVisible. HashSet.Add and Remove return false
    /// when nothing changes, so each object gets one message per change and not one per frame.
    /// </summary>
    readonly HashSet<GameObject> visible = new();

    public static GameScene Build()
    {
        var scene = new GameScene();
        Engine.Load(scene.Create);
        // Movement's inAir field starts true. Landing the box on the track sends it a Ground
        // collision, so the box begins on the ground and can jump.
        scene.Land(scene.box);
        return scene;
    }

    /// <summary>
    /// Makes one new T per name, with that name, paired as a field assignment for Set. For example,
    /// Named&lt;Material&gt;("red", "blue") gives ("red", a Material named red) and ("blue", a
    /// Material named blue). Each name must be a field of the target, or Set throws
    /// MissingFieldException.
    /// </summary>
    static (string, object)[] Named<T>(params string[] names) where T : Object, new() => names.Select(n => (n, (object)new T { name = n })).ToArray();

    void Create()
    {
        box = new GameObject("Cube") { tag = "Cube" };
        box.transform.position = new Vector3(0, 0.5f, 0);
        camera = new GameObject("Main Camera");
        // These are the box's start (0, 0.5, 0) plus the offsets given to Follow below: 0.5 + 3 =
        // 3.5 and 0 - 7 = -7.
        camera.transform.position = new Vector3(0, 3.5f, -7);
        cameraAnimator = camera.Add<Animator>();
        var follow = camera.Add<Follow>(("box", box.transform), ("cm", camera.transform), ("yoffset", 3f), ("zoffset", -7f));
        camera.Add<CameraCinematic>(("cm", camera.transform), ("moveVelocity", 0.1f));
        // In the stub Rigidbody, a drag of 0.4 scales the velocity by 1 - 0.4 * 0.02 = 0.992 on
        // each physics step.
        rb = box.Add<Rigidbody>(("drag", 0.4f));
        box.Add<BoxCollider>();
        skin = box.Add<MeshRenderer>();
        light = new GameObject("Light").Add<Light>();
        mv = box.Add<Movement>(("jumpforce", 350f), ("rb", rb), ("box", box.transform), ("camera_animt", cameraAnimator));
        box.Add<SkinChanger>(("mr", skin), ("lt", light)).Set(Named<Material>("red", "blue", "green", "gold", "sky", "rainbow", "dots", "lava", "spider", "aqua", "dark", "wood"));

        scoreText = new GameObject("Score").Add<Text>();
        score = scoreText.gameObject.Add<Score>(("box", box.transform), ("tx", scoreText));
        crystalText = new GameObject("Crystals").Add<Text>();
        crystalText.gameObject.Add<CrystalUpdate>(("tx", crystalText));
        sky = new GameObject("Sky");
        sky.Add<SkyFollow>(("box", box.transform), ("view", sky.transform), ("z", 400f), ("yAngle", 0.01f));
        particles = new GameObject("Particles").Add<ParticleSystem>();
        particles.gameObject.Add<Follow_Particles>(("box", box.transform), ("particles", particles.transform));
        // AudioSource copies playOnAwake into its playing state in Awake, which runs only after
        // Create returns.
        music = new GameObject("Music").Add<AudioSource>(("playOnAwake", true));
        music.gameObject.Add<StartBackgroundMusic>(("music", music));
        crash = new GameObject("Crash").Add<AudioSource>();

        var sphereObject = new GameObject("Sphere");
        // The shield sphere and its icon start hidden.
        sphere = sphereObject.Add<MeshRenderer>(("enabled", false));
        shieldIcon = new GameObject("ShieldIcon").Add<RawImage>(("enabled", false));
        sphereObject.Add<ShieldCollected>(("img", shieldIcon), ("cube", box), ("sphere", sphere), ("animt", sphereObject.Add<Animator>()));
        // The menus start inactive, so the engine runs no script of theirs.
        reviveMenu = new GameObject("ReviveMenu") { activeSelf = false };
        gameOverMenu = new GameObject("GameOverMenu") { activeSelf = false };
        over = box.Add<GameOver>(("box", box.transform), ("rb", rb), ("tx", new GameObject("GameOverText").Add<Text>(("enabled", false))),
            ("mv", mv), ("ps", particles), ("bulb", light), ("sc", score), ("flw", follow), ("camera_animt", cameraAnimator),
            ("audio_crash", crash), ("audio_background", music), ("sphere", sphere), ("shieldimg", shieldIcon),
            ("ReviveMenu", reviveMenu), ("GameOverMenu", gameOverMenu));

        soundOn = new GameObject("SoundOn");
        soundOff = new GameObject("SoundOff");
        click = new GameObject("Click").Add<AudioSource>();
        var soundButton = new GameObject("SoundButton");
        soundButton.Add<SoundBtn>(("OnBtn", soundOn), ("OffBtn", soundOff));
        soundButton.Add<ClickSound>(("audio_clicked", click));

        groundMat = new Material { name = "ground" };
        rampMat = new Material { name = "ramp" };
        tunnelMat = new Material { name = "tunnel" };
        // One list of field assignments, the five textures plus the three materials, shared by
        // every GroundTileMovement and by GroundUpdate. Every name must exist as a field on each
        // of them.
        var track = Named<Texture>("Red", "White", "Blue", "Dark", "Yellow").Append(("groundMat", groundMat)).Append(("rampMat", rampMat)).Append(("tunnelMat", tunnelMat)).ToArray();
        tiles = new GameObject[3];
        for (int i = 0; i < tiles.Length; i++)
        {
            var tile = tiles[i] = new GameObject("Tile") { tag = "Ground" };
            // The tiles lie at z 15, 75 and 135 for i = 0, 1, 2. Land uses tiles[0]'s collider,
            // tagged Ground.
            tile.transform.position = new Vector3(0, 0, 15 + 60 * i);
            tile.Add<MeshRenderer>(("material", groundMat));
            tile.Add<BoxCollider>();
            // Each tile's own transform goes in after the shared fields, because the shared list
            // cannot hold it.
            tile.Add<GroundTileMovement>(track).Set(("pos", tile.transform));
        }
        new GameObject("GroundUpdate").Add<GroundUpdate>(track);
        scenery = new GameObject[12];
        for (int i = 0; i < scenery.Length; i++)
        {
            var cube = scenery[i] = new GameObject("Scenery");
            // Even indices go to x -20 and odd ones to x 20. Integer division pairs them along z:
            // i = 0 and 1 sit at z 0, and i = 10 and 11 sit at z 100.
            cube.transform.position = new Vector3(i % 2 == 0 ? -20 : 20, -20, i / 2 * 20);
            cube.Add<MeshRenderer>();
            // Named runs on each pass, so every scenery cube gets its own five material objects.
            cube.Add<EnvironmentUpdate>(Named<Material>("white", "red", "yellow", "blue", "dark"));
            cube.Add<Cubes_Left>();
        }

        var spawner = new GameObject("Spawner");
        // 100 and 30 are ints, while the 80f and 150f used elsewhere are floats. Each value must
        // match its field's type, because FieldInfo.SetValue throws ArgumentException otherwise.
        spawner.Add<SpawnObstacles>(("box", box.transform), ("CubeMesh", new Mesh()), ("distance", 100), ("SpawnSpeed", 30))
            .Set(Named<Material>("mat1", "mat2", "mat3", "mat4", "mat5"));
        var crystal = new GameObject("Crystal");
        // The parts are parented before Prefab is called, so Prefab takes them out of the scene
        // along with the crystal.
        for (int i = 0; i < 4; i++) new GameObject("Part").Add<MeshRenderer>().transform.parent = crystal.transform;
        Engine.Prefab(crystal);
        collectedText = new GameObject("Collected").Add<Text>();
        collectedAnimator = collectedText.gameObject.Add<Animator>();
        collectedSound = new GameObject("CollectedSound").Add<AudioSource>();
        spawner.Add<CrystalSpawn>(("crystal1", crystal), ("zOffset", 80f), ("height", 1f), ("scaleX", 0.5f), ("scaleY", 0.5f), ("scaleZ", 0.5f),
            ("box", box.transform), ("distance", 50), ("SpawnSpeed", 40), ("tx", collectedText), ("animt", collectedAnimator), ("audio_collected", collectedSound))
            .Set(Named<Material>("yellow1", "yellow2", "green1", "green2", "blue1", "blue2"));

        // With Awake held back during loading, and Load's Awake pass covering only objects still
        // in the scene, prefab components never get Awake. Their copies get it when Instantiate
        // runs.
        var ramp = Engine.Prefab(new GameObject("Ramp"));
        ramp.Add<MeshRenderer>(("material", rampMat));
        ramp.Add<BoxCollider>();
        var tunnel = Engine.Prefab(new GameObject("Tunnel"));
        tunnel.Add<MeshRenderer>(("material", tunnelMat));
        tunnel.Add<BoxCollider>();
        var pad = Engine.Prefab(new GameObject("JumpPad"));
        // As a trigger, the pad is the object told about the box when Contact is called with it.
        pad.Add<BoxCollider>(("isTrigger", true));
        spawner.Add<SpawnRamp>(("tunnel", tunnel), ("jumppad", pad), ("RampTile", ramp), ("pos", box.transform), ("rb", rb),
            ("cm_animt", cameraAnimator), ("mv", mv), ("distanceFromBox", 150f), ("height", 1f));

        var shield = Engine.Prefab(new GameObject("Shield"));
        shield.Add<BoxCollider>(("isTrigger", true));
        shield.Add<Shield>();
        // The reference to the prefab itself is remapped when the prefab is copied, so each
        // spawned shield's EnableShield points at that copy.
        shield.Add<EnableShield>(("shield", shield), ("sphere", sphere));
        spawner.Add<SpawnShield>(("box", box.transform), ("distanceFromBox", 100f), ("distance", 200f), ("y", 1f),
            ("scaleX", 1f), ("scaleY", 1f), ("scaleZ", 1f), ("ShieldPrefab", shield), ("sphere", sphereObject), ("cube", box));
    }

    /// <summary>A touch that begins mid-screen and ends moved by (dx, dy) pixels one frame later.</summary>
    public static void Swipe(float dx, float dy)
    {
        // This is mid-screen for the stub's 1920-pixel height. Movement's dragDistance is 1920 *
        // 10 / 100 = 192, so a 400-pixel swipe counts and one of 150 does nothing.
        var from = new Vector2(540, 960);
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = from } };
        // The two touches need separate frames: Began stores the start point, Ended compares
        // against it. Engine clears the touches after each step, so neither touch repeats.
        Engine.Step();
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(from.x + dx, from.y + dy) } };
        Engine.Step();
    }

    /// <summary>
    /// One frame, then the physics' and the camera's messages: a falling obstacle lands on the track,
    /// and what passes 40 units behind the camera becomes unseen, what is in front becomes seen.
    /// </summary>
    public void Frame()
    {
        Engine.Step();
        // A copy is needed because the handlers can Instantiate, which adds to Engine.objects
        // while the loop runs.
        foreach (var o in Engine.objects.ToArray())
        {
            // An object lands only if it is at or below the track height and still moving down. At
            // y 0.4 with velocity.y -1 it lands; at y 0.4 with velocity.y 0 it is left alone.
            // Objects with Fallen are expected to carry a Rigidbody.
            if (o.GetComponent<Fallen>() != null && o.transform.position.y <= 0.5f && o.GetComponent<Rigidbody>().velocity.y < 0)
                Land(o);
            // The camera starts at z -7, so anything past z -47 counts as seen. Prefabs are
            // outside Engine.objects and are never checked.
            bool seen = o.transform.position.z > camera.transform.position.z - 40;
            if (seen && visible.Add(o)) o.SendMessage("OnBecameVisible", null);
            if (!seen && visible.Remove(o)) o.SendMessage("OnBecameInvisible", null);
        }
    }

    /// <summary>Puts an object down on the track and tells it so.</summary>
    public void Land(GameObject o)
    {
        // 0.5 is the same height that Frame tests against.
        o.transform.position = new Vector3(o.transform.position.x, 0.5f, o.transform.position.z);
        var body = o.GetComponent<Rigidbody>();
        // The stub has no gravity, so the vertical speed is zeroed here, or the body would keep
        // drifting. Forward and sideways speed stay as they were.
        body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
        // Handlers that check for the Ground tag, such as Movement's, take this as a landing. Any
        // tile would serve, since only the tag is read.
        o.SendMessage("OnCollisionEnter", new Collision(tiles[0].GetComponent<Collider>()));
    }

    /// <summary>The box touches another object: a trigger is told of the box, the box of a solid object.</summary>
    public void Contact(GameObject other)
    {
        // The other object must have a Collider. Shield and JumpPad copies are triggers and hear
        // of the box. Ramps, tunnels and obstacles are solid, and the box hears of them.
        var collider = other.GetComponent<Collider>();
        if (collider.isTrigger) other.SendMessage("OnTriggerEnter", box.GetComponent<Collider>());
        else box.SendMessage("OnCollisionEnter", new Collision(collider));
    }
}
