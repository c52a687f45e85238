// The start: does Unity's part for one session. It loads the home scene, runs frames, feeds the
// pointer and the axes, and delivers the contacts that physics would find with SendMessage.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

Scenes.Register();
// Loading waits for the end of a frame, so the first of the two frames builds the home scene and
// the second runs its Start and Update methods.
SceneManager.LoadScene(0);
Frames(2);
Say($"Home: {Scenes.Levels.Locks.Count(l => l.activeSelf)} of 3 levels locked");

Scenes.Levels.LevelSelction(0);
Say("Loading panel shown: " + LoadingScreenControl.load.loadingScreenObj.activeSelf);
Frames(2);
Say($"Scene {Host.Scene}: mission 0 shown: {MissionLoader.instance.Mission[0].activeSelf}");

// The pointer is in screen pixels on the stub's 1920 x 1080 screen; with the camera's size of 5,
// each 100-pixel step is about 0.93 world units.
Input.mousePosition = new Vector3(600, 300, 0);
// Press and release hold for only one frame, since Host.Frame clears both after the scripts have
// run.
Input.pressed = true;
Frames(1);
for (int x = 700; x <= 1200; x += 100)
{
    Input.mousePosition = new Vector3(x, 300, 0);
    Frames(1);
}
Input.released = true;
Frames(1);
Say($"Line drawn: ink spent {PlayerPrefs.GetInt("INK")}, ink bar shows {_Slider.slid.slider.value} of 100");

CrossPlatformInputManager.SetAxis("Horizontal", 1);
Frames(5);
Say("Player walked to " + (Vector2)Scenes.Player.transform.position);
CrossPlatformInputManager.SetAxis("Jump", 1);
Frames(1);
CrossPlatformInputManager.SetAxis("Jump", 0);
CrossPlatformInputManager.SetAxis("Horizontal", 0);
var body = Scenes.Player.GetComponent<Rigidbody2D>();
Say("Jumped: vertical speed " + body.velocity.y);
// No physics runs, so the fall is set by hand; as the fall test shows for its 0.25 s frames, each
// 0.1 s frame then adds about 9.81 × 1.5 × 0.1 ≈ 1.47 of downward speed.
body.velocity = new Vector2(0, -1);
Frames(3);
Say("Falling: vertical speed " + body.velocity.y);
// Contacts arrive only by SendMessage; the ground's collider stands for a landing, and nothing but
// the next line stops the fall.
Scenes.Player.SendMessage("OnTriggerEnter2D", Scenes.Ground.GetComponent<Collider2D>());
body.velocity = new Vector2(0, 0);
Say("Landed: jump count " + Scenes.Player.GetComponent<Run>().Jump);

// Ten frames of 0.1 s are one second of game time for the enemy's fire.
Frames(10);
Say("Enemy fire: bullets in flight " + Host.Objects.Count(o => o.tag == "bullet"));

Scenes.Trap.SendMessage("OnTriggerEnter2D", Scenes.Finish.GetComponent<Collider2D>());
Frames(1);
Say($"Finish: success panel shown {GameManager.gm.SuccessPanel.activeSelf}, OL {PlayerPrefs.GetInt("OL")}");

GameManager.gm.Next();
Frames(2);
Say($"Next: LS {PlayerPrefs.GetInt("LS")}, mission 1 shown {MissionLoader.instance.Mission[1].activeSelf}");

GameManager.gm.Home();
Frames(2);
Say($"Home: {Scenes.Levels.Locks.Count(l => l.activeSelf)} of 3 levels locked");

static void Frames(int count)
{
    for (int i = 0; i < count; i++) Host.Frame(0.1f);
}

static void Say(string what) => Console.WriteLine("== " + what);
