// The start: plays the engine's part for the scripts in src/. One run is one launch of the game:
// it lays out the scenes as their scene files would, runs the player loop, forwards clicks,
// prints what the scene shows after each command, and sends the app away at the end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Maps each scene name to the method that lays it out. Launch registers every entry with
    /// SceneManager, and Run checks these keys first, so a word that names a scene always loads it
    /// and never reaches a script method of the same name.
    /// </summary>
    public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
    {
        ["MainMenu"] = LayOutMainMenu,
        ["Shop"] = LayOutShop,
        ["GamePlay"] = LayOutGamePlay,
    };

    public static void Main(string[] args)
    {
        // Launch must come first: LoadScene looks the builder up in SceneManager's dictionary, and
        // a scene name that was never registered there throws.
        Launch();
        Run(args);
        // SendAway comes last, so scripts see the app go to the background only after every
        // command has run.
        SendAway();
    }

    public static void Launch()
    {
        foreach (KeyValuePair<string, Action> scene in Scenes)
        {
            SceneManager.AddScene(scene.Key, scene.Value);
        }
        // Loading the first scene through Run prints it and its state like any other command, and
        // gives its new behaviours their Start in that frame.
        Run("MainMenu");
    }

    /// <summary>
    /// A scene name loads it and runs one frame; "frames N" runs N frames; any other word clicks
    /// the public method of that name on a script of the scene, the integers after it its arguments.
    /// </summary>
    public static void Run(params string[] words)
    {
        // The frames command and method calls move i past the words they read, so a count or an
        // argument is never taken as a command. For example, "frames 3 Shop" runs three frames and
        // then loads Shop.
        for (int i = 0; i < words.Length; i++)
        {
            string command = words[i];
            if (command == "frames")
            {
                // The count must be the next word and a whole number; otherwise indexing or
                // int.Parse throws before any frame runs.
                int count = int.Parse(words[++i]);
                Console.WriteLine("> frames " + count);
                for (int frame = 0; frame < count; frame++)
                {
                    PlayerLoop.Frame();
                }
            }
            else if (Scenes.ContainsKey(command))
            {
                Console.WriteLine("> " + command);
                SceneManager.LoadScene(command);
                // AddComponent has already run Awake on each script the builder added. This frame
                // gives them Start and their first Update.
                PlayerLoop.Frame();
            }
            else
            {
                (MonoBehaviour script, MethodInfo method) = Object.FindObjectsOfType<MonoBehaviour>()
                    .SelectMany(b => b.GetType().GetMethods().Where(m => m.Name == command).Select(m => (b, m)))
                    .FirstOrDefault();
                // GetMethods lists only public methods, inherited ones included. The first match
                // wins, taken over active GameObjects in scene order and then each script's
                // methods.
                if (method == null)
                {
                    throw new ArgumentException("No scene, and no script in the scene with a method, named " + command);
                }
                // Each parameter takes the next word as an int, in order. For a two-parameter
                // method m, "m 4 7" calls m(4, 7). A method with no parameters takes no words.
                object[] arguments = method.GetParameters().Select(p => (object)int.Parse(words[++i])).ToArray();
                Console.WriteLine("> " + string.Join(" ", arguments.Prepend(command)));
                // DoNotWrapExceptions lets an exception from the script surface as itself rather
                // than inside a TargetInvocationException.
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            // The state is printed once per command, so "frames 50" prints only the state after
            // the last of its frames.
            Show();
        }
    }

    public static void SendAway()
    {
        Console.WriteLine("> sent away");
        // Only OnApplicationPause(true) reaches the scripts; nothing resumes or quits the app
        // afterwards.
        PlayerLoop.Pause(true);
    }

    static void Show()
    {
        // FindObjectsOfType skips inactive GameObjects, so a Text on a hidden object prints no
        // line.
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
        }
        foreach (MyRanking ranking in Object.FindObjectsOfType<MyRanking>())
        {
            // m_panel is read directly, so the panel's state prints even while it is hidden.
            Console.WriteLine("  rate panel shown: " + ranking.m_panel.activeSelf);
        }
        foreach (SoundEngine sound in Object.FindObjectsOfType<SoundEngine>())
        {
            // The clip name is read only while the background source is playing.
            Console.WriteLine("  music: " + (sound._AUdioSourceBG.isPlaying ? sound._AUdioSourceBG.clip.name : "none"));
        }
        foreach (RopeMiner rope in Object.FindObjectsOfType<RopeMiner>())
        {
            LineRenderer line = rope.GetComponent<LineRenderer>();
            LineRenderer laser = rope.m_ObjectLaser.GetComponent<LineRenderer>();
            // eulerAngles.z wraps into 0..360, so a turn of -30 prints as 330.0.
            Console.WriteLine($"  rope: {rope.m_typeAction} at {rope.transform.eulerAngles.z:F1}, line {line.GetPosition(0)} to {line.GetPosition(1)}, laser {laser.GetPosition(0)} to {laser.GetPosition(1)} {(rope.m_ObjectLaser.activeSelf ? "shown" : "hidden")}");
        }
        foreach (ChacracterMiner miner in Object.FindObjectsOfType<ChacracterMiner>())
        {
            // stateName stays null until Play is first called, which prints as "none".
            Console.WriteLine("  miner animation: " + (miner.GetComponent<Animator>().stateName ?? "none"));
        }
        foreach (Item item in Object.FindObjectsOfType<Item>())
        {
            Mouse mouse = item.GetComponent<Mouse>();
            // Only item prefabs that were given a Mouse have one, so other items print no facing.
            string facing = mouse == null ? "" : mouse.m_isRight ? ", facing right" : ", facing left";
            Console.WriteLine($"  item {item.m_Index}: {item.m_ItemType} at {item.transform.position}{facing}{(item.isMoveFollow ? ", held" : "")}");
        }
        foreach (LevelInfo level in Object.FindObjectsOfType<LevelInfo>())
        {
            Console.WriteLine($"  effects: power {level.m_isEffectPower} ({EffectManager.m_timeCountDownPower:F2}s), through {level.m_isEffectThrought} ({EffectManager.m_TimeCountDownThrought:F2}s), laser {level.m_isEffectLaser} ({EffectManager.m_timeCountDownLaser:F2}s)");
            // The score stays blank until SaveManager has created m_ScoreCurrent.
            Console.WriteLine($"  target {level.m_target}, timer {GamePlay.m_TimerCoutDown}, score {SaveManager.m_ScoreCurrent?.NUM}");
        }
    }

    static void LayOutMainMenu()
    {
        GameObject sound = new GameObject("SoundEngine");
        SoundEngine engine = sound.AddComponent<SoundEngine>();
        engine._AUdioSourceBG = sound.AddComponent<AudioSource>();
        engine._AUdioSourceSFX1 = sound.AddComponent<AudioSource>();
        engine._AUdioSourceSFX2 = sound.AddComponent<AudioSource>();
        foreach (FieldInfo clip in typeof(SoundEngine).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            // Each public AudioClip field gets a clip named after it without leading underscores:
            // a field "_X" gives a clip "X".
            clip.SetValue(engine, new AudioClip { name = clip.Name.TrimStart('_') });
        }

        MyRanking ranking = new GameObject("MyRanking").AddComponent<MyRanking>();
        ranking.m_panel = new GameObject("RatePanel");
        // The panel starts hidden, so Show reports false until a script activates it.
        ranking.m_panel.SetActive(false);
        ranking.m_TimeShowRakingFirsttime = 3;
        ranking.m_TimeShowRakingNextFirsttime = 5;
        ranking.m_StringPagePage = "com.example.miner";
    }

    static void LayOutShop()
    {
        ShopScreen shop = new GameObject("ShopScreen").AddComponent<ShopScreen>();
        foreach (FieldInfo text in typeof(ShopScreen).GetFields().Where(f => f.FieldType == typeof(Text)))
        {
            // Each public Text field gets its own GameObject named after the field, so Show labels
            // each text line with that name.
            text.SetValue(shop, new GameObject(text.Name).AddComponent<Text>());
        }
    }

    static void LayOutGamePlay()
    {
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.pixelWidth = 1136;
        camera.pixelHeight = 640;
        // In ScreenToWorldPoint one pixel is then 2 × 3.2 / 640 = 0.01 units. Pixel (568, 320)
        // maps to world (0, 0), and the screen spans x from -5.68 to 5.68 and y from -3.2 to 3.2.
        camera.orthographicSize = 3.2f;
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject rope = new GameObject("Rope");
        rope.transform.position = new Vector3(0, 2.4f, 0);
        rope.AddComponent<LineRenderer>();
        // The hook hangs 0.5 below the rope, at world y 1.9.
        GameObject hook = Child("Hook", rope, -0.5f);
        hook.AddComponent<HookMiner>();
        // HookMiner is added first. AddComponent wakes RopeMiner at once, before the fields below
        // are set, so those fields are in place only from Start on.
        RopeMiner ropeMiner = rope.AddComponent<RopeMiner>();
        ropeMiner.m_Hook = hook.transform;
        ropeMiner.m_HookDefaultSprite = Child("HookSprite", hook, 0);
        ropeMiner.m_ThroughtSprite = Child("ThroughtSprite", hook, 0);
        ropeMiner.m_ObjectLaser = Child("Laser", rope, 0);
        ropeMiner.m_ObjectLaser.AddComponent<LineRenderer>();
        ropeMiner.m_TranformLaserPos = Child("LaserStart", rope, 0).transform;

        GameObject miner = new GameObject("Miner");
        miner.AddComponent<Animator>();
        miner.AddComponent<ChacracterMiner>();

        ALevel loader = new GameObject("ALevel").AddComponent<ALevel>();
        loader.m_AGameLevel = new GameObject("Level").AddComponent<LevelInfo>();
        // There is one prefab per TYPE_ITEM value, ordered by the enum's underlying values.
        loader.m_PreFab = Enum.GetValues<TYPE_ITEM>().Select(ItemPrefab).ToArray();
        new GameObject("EffectManager").AddComponent<EffectManager>();
        new GameObject("GamePlay").AddComponent<GamePlay>();
    }

    static GameObject Child(string name, GameObject parent, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.position = parent.transform.position + new Vector3(0, y, 0);
        // The parent setter keeps the world position, so the offset set just above still holds
        // after parenting.
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject ItemPrefab(TYPE_ITEM type)
    {
        // A prefab stays out of the scene, so its Item never wakes, updates or prints. Only copies
        // made by Instantiate do.
        GameObject prefab = GameObject.CreatePrefab(type.ToString());
        prefab.AddComponent<Item>().m_ItemType = type;
        // Every value from TYPE_MOUSE_NONE upward in enum order also gets a Mouse.
        if (type >= TYPE_ITEM.TYPE_MOUSE_NONE)
        {
            prefab.AddComponent<Mouse>();
        }
        return prefab;
    }
}
