/*
 * Exercises the game's scripts through the stub engine: each test opens the level scene (1) or the
 * home scene (0) and drives it frame by frame. The constructor resets Host's objects, routines,
 * prefs, axes and time scale and registers the scene builders again, so every test starts from the
 * same empty state; parallel runs are off because all of that state is static. Pointer and SetAxis
 * feed input, while Touch and SendMessage stand in for physics contacts. The assertions read
 * positions, velocities, PlayerPrefs and panel states after the frames have run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Host.Reset();
        Scenes.Register();
    }

    static void Frames(int count)
    {
        // Each frame is 0.25 s, which the worked timings below rely on.
        for (int i = 0; i < count; i++) Host.Frame(0.25f);
    }

    static void Open(int scene)
    {
        SceneManager.LoadScene(scene);
        // The first frame builds the scene at its end, and the second runs Start and the first
        // Update.
        Frames(2);
    }

    /// <summary>
    /// Prefabs are outside Host.Objects, so this finds a scene copy, such as a drawn line, never
    /// its prefab.
    /// </summary>
    static T Find<T>() where T : Component => Host.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    static void Touch(GameObject target, string tag)
    {
        // The other side is a fresh scene object that carries only the tag and a Collider2D.
        var other = new GameObject("other") { tag = tag };
        target.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
    }

    static void Pointer(float x, float y, bool press = false, bool release = false)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.pressed = press;
        Input.released = release;
        Frames(1);
    }

    [Fact]
    public void AimFollowsThePointerInWorldSpaceAndKeepsItsZ()
    {
        Open(1);
        var aim = Find<AimScript>().transform;
        aim.position = new Vector3(0, 0, 3);
        // With camera size 5, one pixel is 10/1080 world units: (1068 − 960) × 10/1080 = 1 and
        // (324 − 540) × 10/1080 = −2.
        Pointer(1068, 324);
        Assert.Equal(1, aim.position.x, 3);
        Assert.Equal(-2, aim.position.y, 3);
        Assert.Equal(3, aim.position.z);
    }

    [Fact]
    public void DrawingALineSpendsInkAndTheInkBarShowsWhatIsLeft()
    {
        // Ink saved before the level is set to 0 when the level starts, as the next assertion
        // shows.
        PlayerPrefs.SetInt("INK", 9);
        Open(1);
        Assert.Equal(0, PlayerPrefs.GetInt("INK"));
        Pointer(960, 540, press: true);
        // A 5-pixel move (about 0.05 units) adds no point, and the collider has no points while
        // drawing.
        Pointer(965, 540);
        var line = Find<Line>();
        Assert.Equal(1, line.lineRenderer.positionCount);
        Assert.Empty(line.GetComponent<PolygonCollider2D>().points);
        // These frames add (1, 0) and then (1, 2); the release at (600, 100) and the move after it
        // add nothing.
        Pointer(1068, 540);
        Pointer(1068, 756);
        Pointer(600, 100, release: true);
        Pointer(700, 100);

        Assert.Single(Host.Objects, o => o.GetComponent<Line>() != null);
        var drawn = new[] { (0f, 0f), (1f, 0f), (1f, 2f) };
        Assert.Equal(3, line.lineRenderer.positionCount);
        for (int i = 0; i < 3; i++)
        {
            Vector2 p = line.lineRenderer.GetPosition(i), q = line.GetComponent<PolygonCollider2D>().points[i];
            Assert.Equal(drawn[i], (MathF.Round(p.x, 3), MathF.Round(p.y, 3)));
            Assert.Equal(drawn[i], (MathF.Round(q.x, 3), MathF.Round(q.y, 3)));
        }
        // Three points spend 3 ink, so the bar shows 100 − 3 = 97; the second line's two points
        // raise the total to 5.
        Assert.Equal(3, PlayerPrefs.GetInt("INK"));
        Assert.Equal(97, _Slider.slid.slider.value);
        Pointer(960, 540, press: true);
        Pointer(1068, 540);
        Pointer(1068, 540, release: true);
        Assert.Equal(5, PlayerPrefs.GetInt("INK"));
    }

    [Fact]
    public void ADrawnLineFallsWhenHitByAnythingButThePlayer()
    {
        Open(1);
        Pointer(960, 540, press: true);
        Pointer(960, 540, release: true);
        var line = Find<Line>().gameObject;
        line.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Scenes.Player });
        Assert.Equal(RigidbodyType2D.Kinematic, line.GetComponent<Rigidbody2D>().bodyType);
        line.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Scenes.Box });
        Assert.Equal(RigidbodyType2D.Dynamic, line.GetComponent<Rigidbody2D>().bodyType);
    }

    [Fact]
    public void WalkingMovesByTheAxisAndTurnsThePlayer()
    {
        Open(1);
        var player = Scenes.Player.transform;
        SetAxis("Horizontal", -1);
        Frames(2);
        // Two frames at −1 move −2.5, so the speed is 5 units a second, and the sign of the
        // scale's x follows the direction.
        Assert.Equal(-2.5f, player.position.x);
        Assert.Equal(-1, player.localScale.x);
        SetAxis("Horizontal", 1);
        Frames(1);
        Assert.Equal(-1.25f, player.position.x);
        Assert.Equal(1, player.localScale.x);
    }

    [Fact]
    public void JumpingIsCappedAndAThirdJumpWaitsForTheGround()
    {
        Open(1);
        var run = Scenes.Player.GetComponent<Run>();
        var body = Scenes.Player.GetComponent<Rigidbody2D>();
        SetAxis("Jump", 1);
        Frames(2);
        Assert.Equal(10, body.velocity.y);
        Assert.True(Scenes.Player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, run.Jump);
        // Holding the axis gives only one jump (Jump is 1 after two frames), so each press lets
        // the axis go for a frame first.
        void Press() { SetAxis("Jump", 0); Frames(1); SetAxis("Jump", 1); Frames(1); }
        Press();
        // The third press leaves Jump at 2 and the downward velocity in place; a box contact keeps
        // the count, and only Ground resets it.
        body.velocity = new Vector2(0, -3);
        Press();
        Assert.Equal(2, run.Jump);
        Assert.True(body.velocity.y < 0);
        Touch(Scenes.Player, "box");
        Assert.Equal(2, run.Jump);
        Touch(Scenes.Player, "Ground");
        Press();
        Assert.Equal(1, run.Jump);
        Assert.Equal(10, body.velocity.y);
    }

    [Fact]
    public void RunningStopsShowingOnceThePlayerJumps()
    {
        Open(1);
        var anim = Scenes.Player.GetComponent<Animator>();
        SetAxis("Horizontal", 1);
        Frames(1);
        Assert.True(anim.GetBool("IsRunning"));
        SetAxis("Jump", 1);
        Frames(1);
        Assert.False(anim.GetBool("IsRunning"));
        Assert.True(anim.GetBool("isJumping"));
    }

    [Fact]
    public void FallingIsFasterAndRisingIsLeftAlone()
    {
        Open(1);
        var body = Scenes.Player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, -1);
        Frames(1);
        // −1 − 9.81 × 1.5 × 0.25 = −4.67875 after one frame, while a rising body keeps its speed.
        Assert.Equal(-1 - 9.81f * 1.5f * 0.25f, body.velocity.y, 4);
        body.velocity = new Vector2(0, 2);
        Frames(1);
        Assert.Equal(2, body.velocity.y);
    }

    [Fact]
    public void TheEnemyFiresEvery1Point2SecondsOfScaledTime()
    {
        Open(1);
        int Bullets() => Host.Objects.Count(o => o.tag == "bullet");
        // Four more 0.25 s frames bring no bullet and a fifth brings one, which fits a 1.2 s
        // interval; at timeScale 0, deltaTime is 0 and the scaled clock stands still.
        Frames(4);
        Assert.Equal(0, Bullets());
        Frames(1);
        Assert.Equal(1, Bullets());
        Time.timeScale = 0;
        Frames(10);
        Assert.Equal(1, Bullets());
    }

    [Fact]
    public void ABulletFliesLeftAndIsGoneAfter2Point5Seconds()
    {
        // Built without any scene load; it moves −0.5 per 0.25 s frame, so it is at −5 after 2.5 s
        // and is gone one frame later.
        var bullet = new GameObject("Bullet").AddComponent<Bullet>().gameObject;
        Frames(10);
        Assert.Equal(-5, bullet.transform.position.x);
        Assert.Contains(bullet, Host.Objects);
        Frames(1);
        Assert.DoesNotContain(bullet, Host.Objects);
    }

    [Theory]
    [InlineData("Ground", 1, true, true)]
    [InlineData("Player", 1, true, true)]
    [InlineData("Line", 0.3f, true, false)]
    [InlineData("Line1", 1, true, false)]
    [InlineData("Line1", 0.3f, false, false)]
    public void ATrapIsRemovedOnContact(string tag, float mass, bool removed, bool gameOver)
    {
        Open(1);
        Scenes.Trap.GetComponent<Rigidbody2D>().mass = mass;
        Touch(Scenes.Trap, tag);
        Frames(1);
        Assert.Equal(removed, !Host.Objects.Contains(Scenes.Trap));
        Assert.Equal(gameOver, GameManager.gm.GameOverPanel.activeSelf);
        Assert.Equal(gameOver ? 0 : 1, Time.timeScale);
    }

    [Fact]
    public void ABoxLiftsTheTrapsWalls()
    {
        Open(1);
        var trap = Scenes.Trap.GetComponent<Triger>();
        Touch(Scenes.Trap, "box");
        Assert.Equal(5.73f, trap.wall.transform.position.x);
        Assert.All(new[] { trap.WALL2, trap.wall3, trap.wall4, trap.wall5 }, w => Assert.Equal(5.82f, w.transform.position.x));
        Assert.All(new[] { trap.wall, trap.WALL2, trap.wall3, trap.wall4, trap.wall5 }, w => Assert.Equal(4, w.transform.position.y));
    }

    [Theory]
    [InlineData(1, 1, 2)]
    [InlineData(0, 1, 1)]
    public void TheFinishOpensTheNextLevelOnlyFromTheNewestOne(int ls, int ol, int olAfter)
    {
        Open(1);
        PlayerPrefs.SetInt("LS", ls);
        PlayerPrefs.SetInt("OL", ol);
        Touch(Scenes.Trap, "success");
        Assert.True(GameManager.gm.SuccessPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(olAfter, PlayerPrefs.GetInt("OL"));
    }

    [Fact]
    public void PauseStopsTimeAndPlayAgainRunsIt()
    {
        Open(1);
        GameManager.gm.Pause();
        Assert.True(GameManager.gm.PausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        GameManager.gm.PlayAgain();
        Assert.False(GameManager.gm.PausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RetryNextAndHomeLoadTheirScenes()
    {
        Open(1);
        var before = GameManager.gm;
        before.Pause();
        // Retry from pause shows the loading panel, and the rebuilt scene has a new GameManager
        // with time running again.
        before.Retry();
        Assert.True(LoadingScreenControl.load.loadingScreenObj.activeSelf);
        Frames(2);
        Assert.NotSame(before, GameManager.gm);
        Assert.Equal(1, Time.timeScale);
        // Next from LS 0 stores LS 1 and shows mission 1; from LS 2 it wraps to mission 0.
        GameManager.gm.Next();
        Frames(2);
        Assert.Equal((1, 1), (Host.Scene, PlayerPrefs.GetInt("LS")));
        Assert.Equal(new[] { false, true, false }, MissionLoader.instance.Mission.Select(m => m.activeSelf));
        PlayerPrefs.SetInt("LS", 2);
        PlayerPrefs.SetInt("OL", 3);
        GameManager.gm.Next();
        Frames(2);
        Assert.Equal(new[] { true, false, false }, MissionLoader.instance.Mission.Select(m => m.activeSelf));
        GameManager.gm.Home();
        Frames(2);
        Assert.Equal(0, Host.Scene);
        Assert.All(Scenes.Levels.Locks, l => Assert.False(l.activeSelf));
    }

    [Fact]
    public void TheLevelSelectShowsUnlockedLevelsAndOpensThePickedOne()
    {
        PlayerPrefs.SetInt("OL", 1);
        Open(0);
        // OL 1 leaves only the third level locked; picking level 2 stores LS 2 and shows mission
        // 2.
        Assert.Equal(new[] { false, false, true }, Scenes.Levels.Locks.Select(l => l.activeSelf));
        Scenes.Levels.LevelSelction(2);
        Assert.True(LoadingScreenControl.load.loadingScreenObj.activeSelf);
        Frames(2);
        Assert.Equal((1, 2), (Host.Scene, PlayerPrefs.GetInt("LS")));
        Assert.Equal(new[] { false, false, true }, MissionLoader.instance.Mission.Select(m => m.activeSelf));
    }

    [Fact]
    public void PlayOpensTheLevelScene()
    {
        Open(0);
        Scenes.Play.Load();
        // LoadScene takes effect at the end of this single frame.
        Frames(1);
        Assert.Equal(1, Host.Scene);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheirStorePages()
    {
        // The stub's OpenURL writes to the console, which is captured here; no scene is opened, so
        // the GameManager is built by hand.
        var output = new StringWriter();
        Console.SetOut(output);
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.MoreGames();
        gm.RateUs();
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.stickman.draw.line", output.ToString());
    }
}
