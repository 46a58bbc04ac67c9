// Does the engine's part: lays out the scenes, runs frames, prints each job.
using UnityEngine;
using UnityEngine.SceneManagement;

new GameObject("Menu").AddComponent<SwitchScenes>().TaskOnClick("Fight");
Debug.Log("Scene: " + SceneManager.loadedScene);
var hitBox = new GameObject("HitBox") { tag = "HitBox" };
var beat = hitBox.AddComponent<Animator>();
var target = hitBox.AddComponent<Collider>();
var music = new GameObject("Music").AddComponent<AudioSource>();
music.gameObject.AddComponent<BeatSync>().beatSyncedObject = hitBox;
var player = new GameObject("Player");
var animator = player.AddComponent<Animator>();
animator.SetBool("Grounded", true);
animator.behaviours.Add(new punch());
var sound = player.AddComponent<AudioSource>();
player.AddComponent<CharacterController>();
player.AddComponent<PlayerConstraints>();
// The assignment's value is the Rival's Transform, so rival is that transform and can still be
// placed after it is handed to FaceOtherPlayer.
var rival = player.AddComponent<FaceOtherPlayer>().otherPlayer = new GameObject("Rival").transform;
rival.position = new(3, 0, 4);
var fist = player.AddComponent<PunchSync>();
new GameObject("Lights").AddComponent<HDRPLightingAdjuster>();

// The axis stays at 1 through every later frame; the first Frame also runs Start on each enabled
// MonoBehaviour before its Update.
Input.axes["Vertical"] = 1;
for (int i = 0; i < 5; i++)
    Engine.Frame(0.1f);
Debug.Log($"Player at {player.transform.position} facing {player.transform.rotation.forward}");
Array.Fill(music.spectrum, 0.9f);
Engine.Frame(0.1f);
Debug.Log("Beat: " + beat.GetBool("Beat"));
animator.Play("Punch");
Debug.Log("Punch sound: " + sound.isPlaying);
// Calls OnTriggerEnter directly by reflection, since no physics runs here.
Engine.Send(fist, "OnTriggerEnter", target);
Array.Fill(music.spectrum, 0f);
Engine.Frame(0.225f);
Debug.Log("Beat 0.225 s later: " + beat.GetBool("Beat"));
var back = new GameObject("Back").AddComponent<SwitchScenes>();
back.PrevScene("Menu");
Debug.Log("Scene: " + SceneManager.loadedScene);
back.CloseApp();
Debug.Log("Quit: " + Application.quitRequested);
