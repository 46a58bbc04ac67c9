/*
 * Drives the game's behaviours through the stub engine. Each test builds a few objects and sets
 * inputs such as axes, spectrum values, animator bools or tags. It then advances Engine.Frame by
 * chosen steps or sends a message by reflection. Last, it checks bools, transforms, console
 * output, the loaded scene or the quit flag. xUnit builds a new instance per test, so the
 * constructor's reload empties Engine.all and Engine.routines each time. Time.time is not reset,
 * so timings are checked as steps after a known frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: one class, each test on a fresh scene.
public class JobTests
{
    public JobTests() => SceneManager.LoadScene("Test");

    [Fact]
    public void BeatHoldsFor225msOnLoudMusic()
    {
        var hitBox = new GameObject("HitBox");
        var beat = hitBox.AddComponent<Animator>();
        var music = new GameObject("Music").AddComponent<AudioSource>();
        music.gameObject.AddComponent<BeatSync>().beatSyncedObject = hitBox;
        Array.Fill(music.spectrum, 0.009f);
        Engine.Frame(0.1f);
        Assert.False(beat.GetBool("Beat"));
        music.spectrum[0] = 0.2f;
        // The bin raised to 0.2 is seen on this frame; the next steps of 0.2 s and 0.03 s place
        // the end of the beat between 0.2 and 0.23 s after it.
        Engine.Frame(0.1f);
        Engine.Frame(0.2f);
        Assert.True(beat.GetBool("Beat"));
        Engine.Frame(0.03f);
        Assert.False(beat.GetBool("Beat"));
    }

    [Fact]
    public void PunchCountsTheHitBoxOnTheBeatOnceIn4s()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        var hitBox = new GameObject("HitBox") { tag = "HitBox" };
        var beat = hitBox.AddComponent<Animator>();
        var target = hitBox.AddComponent<Collider>();
        var wall = new GameObject("Wall").AddComponent<Collider>();
        wall.gameObject.AddComponent<Animator>().SetBool("Beat", true);
        var fist = new GameObject("Player").AddComponent<PunchSync>();
        // Counts hits by splitting the redirected console output, which Debug.Log reaches through
        // Console.WriteLine.
        int Hits() => log.ToString().Split("Trigger entered").Length - 1;
        Engine.Send(fist, "OnTriggerEnter", target);
        Engine.Send(fist, "OnTriggerEnter", wall);
        Assert.Equal(0, Hits());
        beat.SetBool("Beat", true);
        Engine.Send(fist, "OnTriggerEnter", target);
        // After this 3.9 s step the repeat hit still goes uncounted, and a further 0.2 s (4.1 s in
        // total) lets the next one count.
        Engine.Frame(3.9f);
        Engine.Send(fist, "OnTriggerEnter", target);
        Assert.Equal(1, Hits());
        Engine.Frame(0.2f);
        Engine.Send(fist, "OnTriggerEnter", target);
        Assert.Equal(2, Hits());
    }

    [Fact]
    public void HalfTiltMovesAtFullSpeedWithoutWorldX()
    {
        var player = new GameObject("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerConstraints>();
        player.transform.rotation = Quaternion.LookRotation(new(1, 0, 1), Vector3.up);
        Input.axes["Vertical"] = 0.5f;
        Engine.Frame(0.1f);
        // LookRotation gives forward (0.71, 0, 0.71), so a half tilt along it points to (0.35, 0,
        // 0.35); only the z part, 0.5·√0.5 ≈ 0.354, is expected, and the record compares these
        // floats exactly.
        Assert.Equal(new(0, 0, 0.5f * MathF.Sqrt(0.5f)), player.transform.position);
    }

    [Fact]
    public void FacesTheOtherPlayerOnlyWhenGrounded()
    {
        var player = new GameObject("Player");
        var animator = player.AddComponent<Animator>();
        var rival = new GameObject("Rival").transform;
        rival.position = new(3, 0, 0);
        player.AddComponent<FaceOtherPlayer>().otherPlayer = rival;
        Engine.Frame(0.1f);
        Assert.Equal(Quaternion.identity, player.transform.rotation);
        animator.SetBool("Grounded", true);
        Engine.Frame(0.1f);
        Assert.Equal(new(1, 0, 0), player.transform.rotation.forward);
    }

    [Fact]
    public void PunchStateEnablesAndPlaysTheSound()
    {
        var animator = new GameObject("Player").AddComponent<Animator>();
        var sound = animator.gameObject.AddComponent<AudioSource>();
        sound.enabled = false;
        animator.behaviours.Add(new punch());
        animator.Play("Punch");
        // The stub's Play sets isPlaying only when the source is enabled, so true here means the
        // punch behaviour enabled the sound before playing it.
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void ButtonsLoadScenesAndQuit()
    {
        var buttons = new GameObject("UI").AddComponent<SwitchScenes>();
        buttons.TaskOnClick("Fight");
        Assert.Equal("Fight", SceneManager.loadedScene);
        buttons.PrevScene("Menu");
        Assert.Equal("Menu", SceneManager.loadedScene);
        buttons.CloseApp();
        Assert.True(Application.quitRequested);
    }
}
