/*
 * Drives each script through the stub engine and asserts what it leaves: positions, this frame's
 * forces, recorded clips, text, level and static flags. Make uses one string as both name and tag.
 * Objects are stepped with Frames, or touched through Engine.Contact, which sends
 * OnCollisionEnter2D to the scripts of both objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts at work on objects in the stand-in's scene, which is static: each test clears it.
public class ScriptTests
{
    public ScriptTests() => GameObject.scene.Clear();

    static GameObject Make(string tag = null) => new(tag) { tag = tag };
    /// <summary>
    /// Each frame lasts 0.1 s with the same keys held, so Frames(2, key) is one press followed by
    /// one held frame.
    /// </summary>
    static void Frames(int count, params KeyCode[] keys) { while (count-- > 0) Engine.Frame(0.1f, keys); }

    [Fact]
    public void GridmoveStepsOncePerPress()
    {
        var player = Make().AddComponent<Gridmove>().transform;
        // W pressed then held, and D pressed once, must reach (2, 2, 0): two units per press, and
        // none for holding.
        Frames(2, KeyCode.W);
        Frames(1, KeyCode.D);
        Assert.Equal(new Vector3(2, 2, 0), player.position);
        Frames(1, KeyCode.S, KeyCode.A);
        Assert.Equal(new Vector3(0, 0, 0), player.position);
    }

    [Fact]
    public void GridmoveContacts()
    {
        var player = Make("Player");
        var audio = player.AddComponent<AudioSource>();
        var clip = player.AddComponent<Gridmove>().heavyhit = new AudioClip();
        var enemy = Make("Enemy");
        // The enemy carries no scripts, so only Gridmove reacts: one clip recorded, the enemy
        // gone, then levels 2 and 3 for Warp and Ending.
        Engine.Contact(player, enemy);
        Assert.Equal([clip], audio.played);
        Assert.DoesNotContain(enemy, GameObject.scene);
        Engine.Contact(player, Make("Warp"));
        Assert.Equal(2, Application.loadedLevel);
        Engine.Contact(player, Make("Ending"));
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void EnemydeadLosesHitpointsToThePlayerAlone()
    {
        var enemy = Make();
        var player = Make("Player");
        var audio = player.AddComponent<AudioSource>();
        enemy.AddComponent<Enemydead>().hitpoints = 2;
        // The Warp contact must cost nothing. With 2 hitpoints, the first player contact leaves
        // the enemy and the second removes it, with two clips in all on the player's source.
        Engine.Contact(enemy, Make("Warp"));
        Engine.Contact(enemy, player);
        Assert.Contains(enemy, GameObject.scene);
        Engine.Contact(enemy, player);
        Assert.Equal(2, audio.played.Count);
        Assert.DoesNotContain(enemy, GameObject.scene);
    }

    [Fact]
    public void MovementPushesBySpeed()
    {
        var ball = Make();
        ball.AddComponent<Movement>();
        var body = ball.AddComponent<Rigidbody2D>();
        // A and D cancel, so only W's push remains, 10 upward; forces are zeroed each frame, so
        // this is one frame's sum.
        Frames(1, KeyCode.W, KeyCode.A, KeyCode.D);
        Assert.Equal((0f, 10f), (body.force.x, body.force.y));
    }

    [Fact]
    public void WASDmovementStepsOneUnitPerPress()
    {
        var cursor = Make().AddComponent<WASDmovement>().transform;
        Frames(2, KeyCode.RightArrow);
        Frames(1, KeyCode.UpArrow);
        Assert.Equal(new Vector3(1, 1, 0), cursor.position);
        Frames(1, KeyCode.LeftArrow, KeyCode.DownArrow);
        Assert.Equal(new Vector3(0, 0, 0), cursor.position);
    }

    [Fact]
    public void RigidThrustsTowardTheMouse()
    {
        Make("MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var ship = Make();
        ship.AddComponent<rigid>().speed = 5;
        var body = ship.AddComponent<Rigidbody2D>();
        body.angularVelocity = 3;
        // The camera at z = -10 puts this mouse at world (-4, 0, -10), left of the ship. The force
        // must be speed 5 that way and the spin of 3 stopped; rounding absorbs float error.
        Input.mousePosition = new Vector3(-4, 0, 0);
        Frames(1, KeyCode.W);
        Assert.Equal((-5f, 0f, 0f), (MathF.Round(body.force.x, 3), MathF.Round(body.force.y, 3), body.angularVelocity));
    }

    [Fact]
    public void DialogueboxTypesAndReplacesDialogues()
    {
        var box = Make().AddComponent<Dialoguebox>();
        var text = box.textyy = box.gameObject.AddComponent<Text>();
        (box.theText, box.diag1, box.diag2, box.diag3) = ("Hi!", "Hi!", "Go", "");
        Frames(1);
        Assert.Equal("H", text.text);
        Frames(2);
        Assert.Equal("Hi", text.text);
        Dialoguebox.diagInt = 2;
        Frames(5);
        Assert.Equal("Go", text.text);
        Dialoguebox.diagInt = 1;
        Frames(2);
        Dialoguebox.diagInt = 1;
        Frames(5);
        Assert.Equal("Hi!", text.text);
        Dialoguebox.diagInt = 3;
        Frames(2);
        Assert.Equal("", text.text);
    }

    [Fact]
    public void AudioScriptPlaysOnceAfterItsDelay()
    {
        var music = Make();
        var audio = music.AddComponent<AudioSource>();
        var clip = music.AddComponent<AudioScript>().heavyhit = new AudioClip();
        // A first frame runs Start before the cue. Nothing may play within 0.2 s, playing must
        // already be cleared by then, and exactly one clip is recorded by 0.4 s.
        Frames(1);
        AudioScript.playing = true;
        Frames(2);
        Assert.Empty(audio.played);
        Assert.False(AudioScript.playing);
        Frames(2);
        Assert.Equal([clip], audio.played);
    }

    [Fact]
    public void ButtonvehaviourLoadsAndQuits()
    {
        var menu = Make().AddComponent<Buttonvehaviour>();
        // Called directly, with no frames: the stub's Application just records the index, the name
        // and isPlaying.
        menu.NextLevelButton(4);
        menu.NextLevelButton("Menu");
        menu.ShutDownGame();
        Assert.Equal((4, "Menu", false), (Application.loadedLevel, Application.loadedLevelName, Application.isPlaying));
    }

    [Fact]
    public void MoviePlaysOnTheRenderer()
    {
        var screen = Make();
        var renderer = screen.AddComponent<Renderer>();
        var film = screen.AddComponent<movie>().movies = new MovieTexture();
        // One frame, in which Start and Update both run, must assign this same texture to the
        // renderer and start it.
        Frames(1);
        Assert.Same(film, renderer.material.mainTexture);
        Assert.True(film.isPlaying);
    }
}
