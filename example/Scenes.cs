// The two scenes of the build settings, put together in code as their scene files would hold them.
// No art: plain objects stand for the panels, locks, missions and walls.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static LevelLoad Levels;
    public static CarSelection Play;
    public static GameObject Player, Enemy, Trap, Ground, Box, Finish;

    /// <summary>
    /// Host builds a scene by calling the action stored under its build index when a load is due,
    /// so these keys must match the indexes passed to LoadScene.
    /// </summary>
    public static void Register()
    {
        Host.Scenes[0] = Home;
        Host.Scenes[1] = Level;
    }

    /// <summary>
    /// Inactive from the start, so Host.Frame gives any script on it no Start or Update until
    /// something calls SetActive(true).
    /// </summary>
    static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Each solid gets a Collider2D so it can be passed as the other side of an OnTriggerEnter2D
    /// message; with prefab set, it stays out of Host.Objects and only its instantiated copies run.
    /// </summary>
    static GameObject Solid(string name, string tag, bool prefab = false)
    {
        var go = new GameObject(name, prefab) { tag = tag };
        go.AddComponent<Collider2D>();
        return go;
    }

    /// <summary>
    /// Every scene load clears all objects, so each scene builds its own loading screen, whose
    /// Awake sets the static LoadingScreenControl.load.
    /// </summary>
    static void LoadingScreen() =>
        new GameObject("LoadingScreen").AddComponent<LoadingScreenControl>().loadingScreenObj = Hidden("LoadingPanel");

    static void Home()
    {
        Levels = new GameObject("LevelSelect").AddComponent<LevelLoad>();
        Levels.Locks = new[] { new GameObject("Lock0"), new GameObject("Lock1"), new GameObject("Lock2") };
        Play = new GameObject("Play").AddComponent<CarSelection>();
        LoadingScreen();
    }

    static void Level()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.SuccessPanel = Hidden("SuccessPanel");
        gm.GameOverPanel = Hidden("GameOverPanel");
        gm.TimeoverPanel = Hidden("TimeoverPanel");
        gm.PausePanel = Hidden("PausePanel");
        LoadingScreen();

        var bar = new GameObject("InkBar").AddComponent<Slider>();
        bar.maxValue = bar.value = 100;
        bar.gameObject.AddComponent<_Slider>().slider = bar;
        new GameObject("Missions").AddComponent<MissionLoader>().Mission =
            new[] { Hidden("Mission0"), Hidden("Mission1"), Hidden("Mission2") };

        // The line prefab is kinematic until something other than the player hits it; Instantiate
        // points the copy's lineRenderer and rb at the copy's own components.
        var line = Solid("Line", "Line1", true);
        var script = line.AddComponent<Line>();
        script.lineRenderer = line.AddComponent<LineRenderer>();
        line.AddComponent<PolygonCollider2D>();
        script.rb = line.AddComponent<Rigidbody2D>();
        script.rb.bodyType = RigidbodyType2D.Kinematic;
        new GameObject("LineCreator").AddComponent<LineCreator>().linePrefab = line;

        Player = Solid("Player", "Player");
        Player.AddComponent<Run>();
        Player.AddComponent<FastJump>();
        Player.AddComponent<Rigidbody2D>();
        Player.AddComponent<Animator>();
        Player.AddComponent<AudioSource>();
        new GameObject("Aim").AddComponent<AimScript>();

        var bullet = Solid("Bullet", "bullet", true);
        bullet.AddComponent<Bullet>();
        Enemy = Solid("Enemy", "Enmy");
        Enemy.transform.position = new Vector3(6, 0, 0);
        // The enemy fires copies of this bullet prefab, which stays out of the scene itself.
        Enemy.AddComponent<Enmy>().buillet = bullet;

        Trap = Solid("Trap", "Untagged");
        var trap = Trap.AddComponent<Triger>();
        Trap.AddComponent<Rigidbody2D>();
        trap.wall = new GameObject("Wall1");
        trap.WALL2 = new GameObject("Wall2");
        trap.wall3 = new GameObject("Wall3");
        trap.wall4 = new GameObject("Wall4");
        trap.wall5 = new GameObject("Wall5");

        // These tags are what the scripts check on contact: the tests show that Ground resets the
        // jump count, box lifts the trap's walls and success opens the finish panel.
        Ground = Solid("Ground", "Ground");
        Box = Solid("Box", "box");
        Finish = Solid("Finish", "success");
    }
}
