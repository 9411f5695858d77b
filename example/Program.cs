// Plays the game: it does the Unity engine's part for the game's scripts on the stand-in in stubs/UnityEngine.
// It holds the scenes as the Unity scenes would (objects, scripts, inspector values; blank clips),
// runs frames and feeds the commands typed on standard input, one a line:
//   click METHOD [BUTTON] | press KEY | release KEY | tilt X | run N | touch A B
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Set before the first frame: LoadLevel only records the index, and the scene is built by
        // BuildScene inside Engine.Frame.
        Engine.BuildScene = BuildScene;
        Application.LoadLevel(0);
        // This first frame builds scene 0. Print needs the UI object, which does not exist until
        // then.
        Engine.Frame();
        Print();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                // A command that returns false has already printed its own reason, so the state is
                // not printed again.
                if (!Command(words)) continue;
            }
            catch (Exception e)
            {
                // An unknown command, a missing word, a bad number or key name, or an exception
                // from a script is reported here. The loop then goes on without printing the
                // state.
                Console.WriteLine("skipped: " + line + " (" + e.Message + ")");
                continue;
            }
            Print();
        }
    }

    static bool Command(string[] words)
    {
        switch (words[0])
        {
            case "click":
                // DeclaredOnly keeps members inherited from MonoBehaviour, such as Invoke, from
                // being clicked as buttons.
                MethodInfo method = typeof(UiFunctions).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method == null) throw new ArgumentException("no such button");
                // A method that takes a parameter gets a new object named by the third word, or
                // "Button" if there is none. For example, "click LevelNo Level1".
                object[] button = method.GetParameters().Length == 0 ? null : new object[] { new GameObject(words.Length > 2 ? words[2] : "Button") };
                // DoNotWrapExceptions lets the skipped line show the script's own message instead
                // of a TargetInvocationException.
                method.Invoke(GameObject.Find("UI").GetComponent<UiFunctions>(), BindingFlags.DoNotWrapExceptions, null, button, null);
                return true;
            case "press":
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                return true;
            case "release":
                Input.Release(Enum.Parse<KeyCode>(words[1]));
                return true;
            case "tilt":
                // InvariantCulture makes "0.5" parse the same in every locale. Only x is tilted; y
                // and z stay zero.
                Input.acceleration = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0f, 0f);
                return true;
            case "run":
                // This stops early once Application.Quit has run. A count of zero or less runs no
                // frame.
                for (int i = int.Parse(words[1]); i > 0 && !Application.quit; i--) Engine.Frame();
                return true;
            case "touch":
                // Find sees only active objects, so an inactive pooled object cannot be touched.
                GameObject a = GameObject.Find(words[1]), b = GameObject.Find(words[2]);
                if (a == null || b == null)
                {
                    Console.WriteLine("skipped, no active object named " + (a == null ? words[1] : words[2]));
                    return false;
                }
                Engine.Touch(a, b);
                return true;
        }
        throw new ArgumentException("no such command");
    }

    static void Print()
    {
        UiFunctions ui = GameObject.Find("UI").GetComponent<UiFunctions>();
        // When both panels are active, loading is shown rather than the quit panel.
        string state = string.Format(CultureInfo.InvariantCulture, "scene {0}{1} timeScale {2} volume {3} sound {4}", Application.loadedLevel,
            ui.LoadImage.activeInHierarchy ? " (loading)" : ui.QuitPanel.activeInHierarchy ? " (quit panel)" : "", Time.timeScale, AudioListener.volume, ui.SoundTxt == null ? "-" : ui.SoundTxt.text);
        GameObject bike = GameObject.Find("MotorBike");
        // The bike exists only in scenes 4 to 6, so the gameplay fields are printed only there.
        if (bike != null)
            state += string.Format(CultureInfo.InvariantCulture, " | speed {0:0.#} bike {1} velocity {2} GameStart {3} GameOver {4} time {5:0.##} Score {6} bullets {7} shells {8} vehicles {9} fire {10}",
                PlayerMovement.speed, bike.transform.position, bike.GetComponent<Rigidbody>().velocity, GameManager.GameStart, ScoreManager.GameOver, GameManager.TimeRemaining,
                GameManager.Score, GameObject.FindGameObjectsWithTag("Bullet").Length, GameObject.FindGameObjectsWithTag("Shell").Length,
                GameObject.FindGameObjectsWithTag("Vehicle").Length, bike.GetComponent<PlayerMovement>().Fire.activeInHierarchy);
        Console.WriteLine(state);
    }

    // Scene n as the Unity scene holds it: 0 main menu, 1 bike, 2 location, 3 level choice, 4 / 5 / 6 gameplay.
    public static void BuildScene(int level)
    {
        UiFunctions ui = new GameObject("UI").AddComponent<UiFunctions>();
        ui.gameObject.AddComponent<AudioSource>();
        ui.ButtonClick = new AudioClip();
        // Both panels start hidden; the UI script shows them.
        ui.LoadImage = Part("LoadImage", false, null);
        ui.QuitPanel = Part("QuitPanel", false, null);
        // Only the main menu has SoundTxt. Everywhere else it stays null, and Print shows "-".
        if (level == 0) ui.SoundTxt = new GameObject("SoundTxt").AddComponent<Text>();
        // Scenes 1 to 3 hold nothing but the UI object.
        if (level < 4) return;

        GameObject bike = new GameObject("MotorBike") { tag = "Player" };
        bike.AddComponent<Rigidbody>();
        bike.AddComponent<Collider>();
        bike.AddComponent<AudioSource>();
        PlayerMovement player = bike.AddComponent<PlayerMovement>();
        player.Gun = Part("Gun", true, bike);
        player.Gun.AddComponent<Animation>();
        player.BulletEffect = Part("BulletEffect", false, bike);
        player.Fire = Part("Fire", false, bike);
        player.BulletSpawner = Part("BulletSpawner", true, bike);
        // The spawner is parented first, so this position is stored relative to the bike. With the
        // bike at the origin, the spawner sits at (0, 1, 2).
        player.BulletSpawner.transform.position = new Vector3(0f, 1f, 2f);
        player.BreakLight = Part("BreakLight", false, bike);
        player.BikeRacing = Part("BikeRacing", false, bike);
        player.BikeRacing.AddComponent<AudioSource>();
        player.FiringAnim = new AnimationClip();
        player.FiringOffAnim = new AnimationClip();
        player.BikeStartSound = new AudioClip();
        player.CrashAudio = new AudioClip();
        Part("BikeBody", true, bike).AddComponent<TiltAround>();
        new GameObject("GameManager").AddComponent<GameManager>();

        ObjectPoolerScript pooler = new GameObject("ObjectPooler").AddComponent<ObjectPoolerScript>();
        // The pool templates are inactive, so tag searches skip them and they get no Awake or
        // Update.
        pooler.pooledObjectType1 = Part("Vehicle", false, null);
        pooler.pooledObjectType1.tag = "Vehicle";
        pooler.pooledObjectType1.AddComponent<Collider>();
        pooler.pooledObjectType1.AddComponent<AudioSource>();
        ScoreManager vehicle = pooler.pooledObjectType1.AddComponent<ScoreManager>();
        vehicle.BulletEffect = Part("HitEffect", false, null);
        vehicle.PassingBy = new AudioClip();
        pooler.pooledObjectType9 = Part("Bullet", false, null);
        pooler.pooledObjectType9.tag = "Bullet";
        pooler.pooledObjectType9.AddComponent<Rigidbody>();
        pooler.pooledObjectType9.AddComponent<Collider>();
        pooler.pooledObjectType24 = Part("Shell", false, null);
        pooler.pooledObjectType24.tag = "Shell";
        pooler.pooledObjectType24.AddComponent<Rigidbody>();

        GameObject detector = new GameObject("TakeOverDetector") { tag = "TakeOverDetector" };
        detector.AddComponent<Collider>();
        // Parented at the origin, the detector moves with the bike.
        detector.transform.parent = bike.transform;
        GameObject spawner = new GameObject("Spawner");
        spawner.AddComponent<SpawnerTrigging>();
        spawner.AddComponent<Collider>();
        // The spawner is placed 100 units ahead on z.
        spawner.transform.position = new Vector3(0f, 0f, 100f);
        new GameObject("VehicleInitializer").AddComponent<VehicleInitializationScript>();
    }

    /// <summary>
    /// Makes an object with the given active state, under parent, or at the root when parent is
    /// null.
    /// </summary>
    static GameObject Part(string name, bool active, GameObject parent)
    {
        GameObject part = new GameObject(name);
        part.SetActive(active);
        if (parent != null) part.transform.parent = parent.transform;
        return part;
    }
}
