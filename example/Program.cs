// Plays the engine's part for one scene of every script; README.md tells its input.
using UnityEngine;
using UnityEngine.UI;

// Tags each object with its own name, so "hit" and Camera.main can find it by tag through
// GameObject.scene.
GameObject Make(string name) => new(name) { tag = name };
// The camera sits at z = -10, and the stub's ScreenToWorldPoint just adds its position, so a mouse
// word 3,4 lands at world (3, 4, -10).
Make("MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
var player = Make("Player");
player.AddComponent<Gridmove>().heavyhit = new AudioClip { name = "playerhit" };
var enemy = Make("Enemy");
enemy.transform.position = new Vector3(2, 0, 0);
enemy.AddComponent<Enemydead>().heavy_hit = new AudioClip { name = "enemyhit" };
Make("Warp");
Make("Ending");
var ball = Make("Ball");
ball.AddComponent<Movement>();
var cursor = Make("Cursor");
cursor.AddComponent<WASDmovement>();
var ship = Make("Ship");
ship.AddComponent<rigid>().speed = 5;
var music = Make("Music");
music.AddComponent<AudioScript>().heavyhit = new AudioClip { name = "heavyhit" };
var box = Make("Dialogue").AddComponent<Dialoguebox>();
box.textyy = box.gameObject.AddComponent<Text>();
box.theText = box.diag1 = "Hello!";
box.diag2 = "Go west.";
box.diag3 = "Bye.";
var screen = Make("Screen");
screen.AddComponent<Renderer>();
var film = screen.AddComponent<movie>().movies = new MovieTexture();
var menu = Make("Menu").AddComponent<Buttonvehaviour>();
var bodies = new[] { ball, ship }.Select(o => o.AddComponent<Rigidbody2D>()).ToList();
var sources = new[] { player, music }.Select(o => o.AddComponent<AudioSource>()).ToList();

string Show(Vector3 v) => $"({v.x:0.##}, {v.y:0.##})";
for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
{
    var keys = new List<KeyCode>();
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    for (var i = 0; i < words.Length; i++)
    {
        var word = words[i];
        // hit, say and click take the next word as their argument. Such a word at the end of a
        // line has none, matches no later test and is ignored.
        if (word is "hit" or "say" or "click" && i + 1 < words.Length)
        {
            var arg = words[++i];
            // The first object carrying that tag is hit, so one already destroyed is skipped.
            // "quit" is checked before the number parse, and a failed say parse writes 0 to
            // diagInt.
            if (word == "hit" && GameObject.scene.Find(o => o.tag == arg) is { } target) Engine.Contact(player, target);
            else if (word == "say") int.TryParse(arg, out Dialoguebox.diagInt);
            else if (word == "click" && arg == "quit") menu.ShutDownGame();
            else if (word == "click" && int.TryParse(arg, out var index)) menu.NextLevelButton(index);
            else if (word == "click") menu.NextLevelButton(arg);
        }
        else if (Enum.GetNames<KeyCode>().Contains(word)) keys.Add(Enum.Parse<KeyCode>(word));
        else if (word.Split(',') is [var x, var y] && float.TryParse(x, out var mouseX) && float.TryParse(y, out var mouseY))
            Input.mousePosition = new Vector3(mouseX, mouseY, 0);
        else if (word == "cue") AudioScript.playing = true;
    }
    // Contacts from hit have already run, before this frame's Update. A key listed on consecutive
    // lines counts as pressed only on the first.
    Engine.Frame(0.1f, keys.ToArray());
    // Destroyed objects drop out of the positions. Forces are this frame's only, while played
    // lists every clip recorded so far.
    Console.WriteLine(string.Join(" ", new[] { player, enemy, ball, cursor, ship }.Where(GameObject.scene.Contains)
        .Select(o => o.name + Show(o.transform.position))) + $" {ship.transform.eulerAngles.z:0}°"
        + $" | force {string.Join(" ", bodies.Select(b => b.gameObject.name + Show(b.force)))}"
        + $" | played {string.Join(" ", sources.SelectMany(s => s.played).Select(c => c.name))}"
        + $" | \"{box.textyy.text}\" | movie {(film.isPlaying ? "on" : "off")} | level {Application.loadedLevel} {Application.loadedLevelName}");
}
