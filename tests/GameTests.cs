// A short test for each thing the game does, then the rules those rest on, played through
// the game's scripts on the Unity stand-in, with the scenes that example/ builds.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests must run one at a time because the scripts and the engine keep their state in statics.
/// Each test's constructor resets that state, then the test plays scenes by calling Engine.Frame.
/// </summary>
public class GameTests
{
    /// <summary>
    /// These are looked up afresh on every use because each scene load replaces all objects. When
    /// no active object has the name, Find gives null and the property throws.
    /// </summary>
    static UiFunctions Ui { get { return GameObject.Find("UI").GetComponent<UiFunctions>(); } }
    static GameObject Bike { get { return GameObject.Find("MotorBike"); } }
    static PlayerMovement Player { get { return Bike.GetComponent<PlayerMovement>(); } }

    // A fresh start of the program: the scripts' statics as they begin, music on, no key held, no tilt.
    public GameTests()
    {
        PlayerMovement.speed = 20f;
        PlayerMovement.SpeedDec = true;
        PlayerMovement.SpeedInc = PlayerMovement.Break = PlayerMovement.FireHo = false;
        PlayerMovement.flag = true;
        UiFunctions.LocationId = 4;
        VehicleInitializationScript.CallVehicleInitializer = false;
        PlayerPrefs.SetInt("music", 1);
        Time.timeScale = AudioListener.volume = 1f;
        Input.acceleration = new Vector3();
        // Release records a key-up only for keys that were held, and the next frame's EndFrame
        // clears it, so no key stays held from an earlier test.
        foreach (KeyCode key in Enum.GetValues<KeyCode>()) Input.Release(key);
        // This must be set before any Load, since the engine's Load calls BuildScene without
        // checking it.
        Engine.BuildScene = Program.BuildScene;
    }

    /// <summary>
    /// At time scale 1 each frame advances Time.time by 0.02 s, so 50 frames make one second of
    /// game time.
    /// </summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>
    /// LoadLevel only records the index. The scene is built, awoken and started in the next frame,
    /// so Application.loadedLevel changes only after Run(1).
    /// </summary>
    static void Load(int level)
    {
        Application.LoadLevel(level);
        Run(1);
    }

    /// <summary>
    /// The key is held for one frame and released for the next, so scripts see GetKeyDown in the
    /// first frame and GetKeyUp in the second; each tap costs two frames.
    /// </summary>
    static void Tap(KeyCode key)
    {
        Input.Press(key);
        Run(1);
        Input.Release(key);
        Run(1);
    }

    // Level 1 at the green location, chosen on the level menu, and its first frame.
    static void Ride()
    {
        Load(3);
        // LevelNo loads the scene numbered by UiFunctions.LocationId, which is 4 after the
        // constructor, so the ride plays in scene 4.
        Ui.LevelNo(new GameObject("Level1"));
        Run(1);
    }

    static GameObject Spawn()
    {
        // After one frame, the bike reaching the spawner must leave exactly one active vehicle, or
        // Assert.Single fails.
        Engine.Touch(Bike, GameObject.Find("Spawner"));
        Run(1);
        return Assert.Single(GameObject.FindGameObjectsWithTag("Vehicle"));
    }

    /// <summary>
    /// Captures Console output, which is how OpenURL and Quit report here; the finally restores the
    /// real writer even when the action throws.
    /// </summary>
    static string Said(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter said = new StringWriter();
        Console.SetOut(said);
        try { action(); } finally { Console.SetOut(console); }
        return said.ToString();
    }

    [Fact]
    public void SoundsToggle_FlipsTheMusic_AndAwakeAppliesItOnEveryScene()
    {
        Load(0);
        Ui.SoundsToggle();
        // Toggling from music on (1) stores 0, mutes the listener, and sets the button to offer
        // ON.
        Assert.Equal((0, 0f, "ON"), (PlayerPrefs.GetInt("music", 1), AudioListener.volume, Ui.SoundTxt.text));
        // The volume is set back by hand so that the next check shows the scene's Awake, not the
        // toggle, applying the saved 0.
        AudioListener.volume = 1f;
        Load(2);
        Assert.Equal(0f, AudioListener.volume);
        Load(0);
        Assert.Equal("ON", Ui.SoundTxt.text);
        Ui.SoundsToggle();
        Assert.Equal((1, 1f, "OFF"), (PlayerPrefs.GetInt("music", 1), AudioListener.volume, Ui.SoundTxt.text));
    }

    [Fact]
    public void Menus_OpenTheirScenes_WhileTheLoadImageShows()
    {
        Load(0);
        Ui.BikeSelectionMenu();
        // The load image appears at once, before the frame that performs the deferred load.
        Assert.True(Ui.LoadImage.activeInHierarchy);
        Run(1);
        Assert.Equal(1, Application.loadedLevel);
        Ui.Location();
        Run(1);
        Assert.Equal(2, Application.loadedLevel);
        Ui.SnowyLocation();
        Run(1);
        // SnowyLocation opens scene 3 and records LocationId 6 for the level picked there.
        Assert.Equal((3, 6), (Application.loadedLevel, UiFunctions.LocationId));
    }

    [Fact]
    public void MainMenu_ResetsTheRun()
    {
        Ride();
        Ui.SpeedUp();
        Run(5);
        GameManager.Score = 300;
        GameManager.EnemiesKilled = 2;
        Ui.Pause();
        Ui.MainMenu();
        Run(1);
        // MainMenu called during a pause must undo the run: scene 0, score and kills at zero,
        // speed 20, GameStart off and time scale 1.
        Assert.Equal((0, 0, 20f, false, 1f, 0), (Application.loadedLevel, GameManager.Score, PlayerMovement.speed, GameManager.GameStart, Time.timeScale, GameManager.EnemiesKilled));
    }

    [Fact]
    public void Escape_ShowsTheQuitPanelOnTheMainMenu_AndGoesBackElsewhere()
    {
        Load(0);
        Tap(KeyCode.Escape);
        Assert.True(Ui.QuitPanel.activeInHierarchy);
        Assert.Equal("Quit" + Environment.NewLine, Said(Ui.Quit));
        Load(3);
        Tap(KeyCode.Escape);
        // Escape goes back one scene: from the level menu (3) to 2, and from riding (4) to 1.
        Assert.Equal(2, Application.loadedLevel);
        Ride();
        Tap(KeyCode.Escape);
        Assert.Equal(1, Application.loadedLevel);
        // Held for three frames, only the first reports GetKeyDown, so scene 1 sends the game to
        // scene 0, and the main menu sees the key only as held and keeps its quit panel shut.
        Input.Press(KeyCode.Escape);
        Run(3);
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(Ui.QuitPanel.activeInHierarchy);
    }

    [Fact]
    public void LevelNo_PlaysAnUnlockedLevelAtTheChosenLocation()
    {
        Load(3);
        UiFunctions.LocationId = 5;
        Ui.LevelNo(new GameObject("Level1"));
        Run(1);
        // Level 1 sets 4 enemies, 120 s and a price of 1000, and loads the scene given by
        // LocationId 5.
        Assert.Equal((5, 1, 4, 120f, 1000), (Application.loadedLevel, GameManager.LevelNo, GameManager.NoOfEnemiesToKill, GameManager.RestartTiming, GameManager.LevelPrice));
    }

    [Fact]
    public void LevelNo_LockedLevelDoesNothing_AndAnotherNameGetsLevelOne()
    {
        Load(3);
        GameManager.LevelNo = 0;
        Ui.LevelNo(new GameObject("Level2"));
        Run(1);
        // Level 2 is locked, so nothing loads and LevelNo keeps the 0 written above.
        Assert.Equal((3, 0), (Application.loadedLevel, GameManager.LevelNo));
        GameManager.RestartTiming = 0f;
        Ui.LevelNo(new GameObject("Back"));
        Run(1);
        // A name that is not a level falls back to level 1, loading scene 4 and restoring the 120
        // s the test cleared.
        Assert.Equal((4, 1, 4, 120f), (Application.loadedLevel, GameManager.LevelNo, GameManager.NoOfEnemiesToKill, GameManager.RestartTiming));
    }

    [Fact]
    public void PauseAndResume_StopAndRestartTime()
    {
        Ride();
        Ui.Pause();
        float z = Bike.transform.position.z;
        Run(5);
        // At time scale 0, deltaTime is 0 and FixedUpdate is skipped, so five frames leave the
        // bike's z unchanged.
        Assert.Equal((0f, 0f, z), (Time.timeScale, AudioListener.volume, Bike.transform.position.z));
        Ui.Resume();
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        // The P and R keys act like the Pause and Resume buttons.
        Tap(KeyCode.P);
        Assert.Equal(0f, Time.timeScale);
        Tap(KeyCode.R);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Resume_KeepsTheSoundOff_WhenTheMusicIsOff()
    {
        PlayerPrefs.SetInt("music", 0);
        Ride();
        Ui.Pause();
        Ui.Resume();
        // Resume restores the saved music setting instead of forcing the volume to 1.
        Assert.Equal((1f, 0f), (Time.timeScale, AudioListener.volume));
    }

    [Fact]
    public void RateUsAndMoreGames_OpenTheirStoreLinks()
    {
        Load(0);
        // Both buttons report through the console, in the order they are called.
        Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.example.bikeracer" + Environment.NewLine
            + "OpenURL https://play.google.com/store/apps/developer?id=Example+Studio" + Environment.NewLine, Said(() => { Ui.RateUs(); Ui.MoreGames(); }));
    }

    [Fact]
    public void Riding_StartsWithTheScene_RunsAtSpeed_AndSpeedsUp()
    {
        Ride();
        Assert.True(GameManager.GameStart);
        float z = Bike.transform.position.z;
        Run(1);
        // One frame at 50 units per second and 0.02 s moves z by 1.0; the 3 is the number of
        // decimal places compared.
        Assert.Equal(z + 50f * 0.02f, Bike.transform.position.z, 3);
        Ui.SpeedUp();
        Run(10);
        Assert.True(PlayerMovement.speed > 60f && Player.BikeRacing.activeInHierarchy);
        Run(40);
        // The range allows the last increase to carry the speed up to 3 past MaxSpeed.
        Assert.InRange(PlayerMovement.speed, PlayerMovement.MaxSpeed, PlayerMovement.MaxSpeed + 3f);
        Assert.Equal((-62f, 3f), (BikeRotation.smoothFactor, BikeRotation.MultiplyFactor));
    }

    [Fact]
    public void Speed_CoastsDownTo50_BrakesDownTo30_AndBrakesOnlyFromCoasting()
    {
        Ride();
        Ui.SpeedUp();
        // Braking is refused while speeding up, as the false Break flag shows.
        Ui.BreakFunction();
        Assert.False(PlayerMovement.Break);
        Run(10);
        Ui.SpeedDown();
        // 200 frames (4 s) are enough to coast from top speed down to the floor of 50.
        Run(200);
        Assert.Equal(50f, PlayerMovement.speed);
        Ui.BreakFunction();
        Run(10);
        // Ten frames of braking from 50 reach the floor of 30 with the brake light on.
        Assert.Equal((30f, true), (PlayerMovement.speed, Player.BreakLight.activeInHierarchy));
    }

    [Fact]
    public void Steering_ArrowsAndTiltMoveTheBikeSideways()
    {
        Ride();
        Input.Press(KeyCode.RightArrow);
        Run(10);
        Input.Release(KeyCode.RightArrow);
        // Ten frames holding right move x by 0.8 in all, 0.08 per frame.
        Assert.Equal(0.8f, Bike.transform.position.x, 3);
        Input.acceleration = new Vector3(-0.2f, 0f, 0f);
        Run(1);
        // A tilt of -0.2 gives a sideways velocity of -3, so tilt steers through velocity while
        // the arrows shift the position.
        Assert.Equal(-3f, Bike.GetComponent<Rigidbody>().velocity.x, 3);
    }

    [Fact]
    public void Steering_StaysWithinTheRoad()
    {
        Ride();
        foreach (float edge in new[] { 12f, -0.5f })
        {
            // The test treats x = 12 and x = -0.5 as the road's edges: pushing outward by key and
            // tilt for 5 frames must leave x there and the sideways velocity at zero.
            Bike.transform.position = new Vector3(edge, 0f, 0f);
            KeyCode outward = edge > 0f ? KeyCode.RightArrow : KeyCode.LeftArrow;
            Input.Press(outward);
            Input.acceleration = new Vector3(edge > 0f ? 0.5f : -0.5f, 0f, 0f);
            Run(5);
            Input.Release(outward);
            Assert.Equal((edge, 0f), (Bike.transform.position.x, Bike.GetComponent<Rigidbody>().velocity.x));
        }
    }

    [Fact]
    public void Lean_FollowsTheTilt()
    {
        Ride();
        Transform body = GameObject.Find("BikeBody").transform;
        Input.acceleration = new Vector3(0.1f, 0f, 0f);
        Run(1);
        Assert.Equal(0.1f, body.rotation.z);
        Input.acceleration = new Vector3(0.5f, 0f, 0f);
        Run(1);
        // A tilt of 0.5 leans only 0.12, so the lean is capped on this side, while the small tilts
        // 0.1 and -0.05 pass through unchanged.
        Assert.Equal(0.12f, body.rotation.z);
        Input.acceleration = new Vector3(-0.05f, 0f, 0f);
        Run(1);
        Assert.Equal(-0.05f, body.rotation.z);
        Input.acceleration = new Vector3();
        Run(1);
        Assert.Equal(0f, body.rotation.z);
    }

    [Fact]
    public void Firing_ShootsBulletsAndShellsWhileFIsHeld()
    {
        Ride();
        Input.Press(KeyCode.F);
        Run(1);
        GameObject bullet = Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        GameObject shell = Assert.Single(GameObject.FindGameObjectsWithTag("Shell"));
        Assert.Equal((Player.FiringAnim, true), (Player.Gun.GetComponent<Animation>().clip, Player.BulletEffect.activeInHierarchy));
        Assert.Equal(Player.BulletSpawner.transform.position, bullet.transform.position);
        Assert.Equal(new Vector3(0f, 0f, 350f), bullet.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(4f, 1f, 10f), shell.GetComponent<Rigidbody>().velocity);
        Run(5);
        // Five more frames of holding F add only one bullet, so shots are spaced out, not one per
        // frame; after release the count stays at 2.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);
        Input.Release(KeyCode.F);
        Run(10);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);
        Assert.Equal((Player.FiringOffAnim, false), (Player.Gun.GetComponent<Animation>().clip, Player.BulletEffect.activeInHierarchy));
    }

    [Fact]
    public void Firing_FromTheButtons_Above80StartsFurtherAhead()
    {
        Ride();
        Ui.SpeedUp();
        Run(15);
        Ui.Firing();
        Run(1);
        GameObject bullet = Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        // After 15 frames of speeding up the speed is above 80, and the bullet then starts 3 units
        // ahead of the spawner.
        Assert.Equal(Player.BulletSpawner.transform.position.z + 3f, bullet.transform.position.z, 3);
        Ui.FiringOff();
        Run(1);
        Assert.Equal((Player.FiringOffAnim, false), (Player.Gun.GetComponent<Animation>().clip, Player.BulletEffect.activeInHierarchy));
    }

    [Fact]
    public void GameOver_StopsTheBikeWithTheCrashSoundAndFire()
    {
        Ride();
        Ui.SpeedUp();
        Run(10);
        GameManager.TimeRemaining = 0.01f;
        // The 0.01 s runs out in the first of the two frames; the second lets the bike react to
        // game over.
        Run(2);
        AudioSource sound = Bike.GetComponent<AudioSource>();
        float z = Bike.transform.position.z;
        Assert.Equal((true, 0f, Player.CrashAudio, true, true, 50f), (ScoreManager.GameOver, Bike.GetComponent<Rigidbody>().velocity.z, sound.clip, sound.isPlaying, Player.Fire.activeInHierarchy, PlayerMovement.speed));
        // After 51 frames, just over a second, the fire and the crash sound are off and the bike
        // has not moved.
        Run(51);
        Assert.Equal((false, false, z), (Player.Fire.activeInHierarchy, sound.isPlaying, Bike.transform.position.z));
    }

    [Fact]
    public void TimeLimit_EndsTheRun_AndRestartBeginsAfresh()
    {
        Ride();
        GameManager.TimeRemaining = 1f;
        // One second is 50 frames of 0.02 s, so 45 frames leave 0.1 s, and 10 more run it out,
        // with the remainder clamped to 0.
        Run(45);
        Assert.False(ScoreManager.GameOver);
        Run(10);
        Assert.Equal((true, 0f), (ScoreManager.GameOver, GameManager.TimeRemaining));
        Ui.Restart();
        Run(2);
        Assert.Equal((4, false, true), (Application.loadedLevel, ScoreManager.GameOver, PlayerMovement.FireFlag));
        // Restart reloads scene 4, whose GameManager.Start copies 120 back; two frames of
        // countdown then bring it to about 119.96.
        Assert.InRange(GameManager.TimeRemaining, 119f, 120f);
        Assert.Equal(50f, Bike.GetComponent<Rigidbody>().velocity.z);
    }

    [Fact]
    public void Traffic_TakesHitsAndScoresWhenPassed()
    {
        Ride();
        GameObject vehicle = Spawn();
        Input.Press(KeyCode.F);
        Run(1);
        Input.Release(KeyCode.F);
        GameObject bullet = Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        ScoreManager traffic = vehicle.GetComponent<ScoreManager>();
        // Touch calls OnTriggerEnter at once, so the hit is checked without running a frame.
        Engine.Touch(vehicle, bullet);
        Assert.Equal((false, true), (bullet.activeInHierarchy, traffic.BulletEffect.activeInHierarchy));
        Run(45);
        Assert.True(traffic.BulletEffect.activeInHierarchy);
        // The hit effect is still on after 45 frames and off by 55, so it lasts between 0.9 and
        // 1.1 s.
        Run(10);
        Assert.False(traffic.BulletEffect.activeInHierarchy);
        int score = GameManager.Score;
        Engine.Touch(vehicle, GameObject.Find("TakeOverDetector"));
        AudioSource sound = vehicle.GetComponent<AudioSource>();
        // Passing the TakeOverDetector adds 100 to the score, sets the bonus to 100 and plays the
        // passing clip.
        Assert.Equal((score + 100, true, 100, traffic.PassingBy, true), (GameManager.Score, GameManager.Bonus, GameManager.BonusScore, sound.clip, sound.isPlaying));
    }

    [Fact]
    public void Traffic_FarAheadSwitchesOff_AndScoresNothingAfterGameOver()
    {
        Ride();
        GameObject vehicle = Spawn();
        vehicle.transform.position = new Vector3(0f, 0f, Bike.transform.position.z + 349f);
        Run(1);
        Assert.True(vehicle.activeInHierarchy);
        vehicle.transform.position = new Vector3(0f, 0f, Bike.transform.position.z + 352f);
        Run(1);
        // A vehicle 349 ahead stays active and one 352 ahead is switched off, so the cut-off lies
        // between the two.
        Assert.False(vehicle.activeInHierarchy);
        // Once the run is over, the same pass must leave the score unchanged.
        ScoreManager.GameOver = true;
        int score = GameManager.Score;
        Engine.Touch(vehicle, GameObject.Find("TakeOverDetector"));
        Assert.Equal(score, GameManager.Score);
    }

    [Fact]
    public void Spawner_ReachedByThePlayer_PutsAVehicleAheadOfTheBike()
    {
        Ride();
        GameObject spawner = GameObject.Find("Spawner");
        // The TakeOverDetector touching the spawner spawns nothing, because only the bike triggers
        // it.
        Engine.Touch(GameObject.Find("TakeOverDetector"), spawner);
        Run(1);
        Assert.Equal((true, 0), (spawner.activeInHierarchy, GameObject.FindGameObjectsWithTag("Vehicle").Length));
        Engine.Touch(Bike, spawner);
        Run(2);
        GameObject vehicle = Assert.Single(GameObject.FindGameObjectsWithTag("Vehicle"));
        Assert.False(spawner.activeInHierarchy);
        // The range leaves room for the bike moving on during the frames before the vehicle is
        // placed.
        Assert.InRange(vehicle.transform.position.z - Bike.transform.position.z, 1f, 350f);
    }

    [Fact]
    public void Pool_HandsOutInactiveObjects_AndGrowsOrGivesNull()
    {
        Ride();
        ObjectPoolerScript pool = ObjectPoolerScript.current;
        HashSet<GameObject> handedOut = new HashSet<GameObject>();
        // Activating each bullet keeps the pool from handing it out again, so the set reaches the
        // full amount only if every call returns a distinct object.
        for (int i = 0; i < pool.pooledAmountType9; i++)
        {
            GameObject bullet = pool.GetPooledObjectType9();
            Assert.False(bullet.activeInHierarchy);
            bullet.SetActive(true);
            handedOut.Add(bullet);
        }
        Assert.Equal(pool.pooledAmountType9, handedOut.Count);
        // With every pooled bullet active and willGrow on, the pool makes a new bullet instead of
        // reusing one.
        GameObject grown = pool.GetPooledObjectType9();
        Assert.DoesNotContain(grown, handedOut);
        grown.SetActive(true);
        pool.willGrow = false;
        // With growth off and every bullet active, the pool has nothing to give and returns null.
        Assert.Null(pool.GetPooledObjectType9());
    }
}
