/*
 * Drives the game from the console. Main sends each input line to Do until input ends or a line
 * reads quit, and Start builds a fresh engine, registers the scenes and loads scene 0. Do turns
 * the first word of a command into engine input, or sends a message straight to a named object,
 * and then runs two more frames. It sets EngineHost.touch or pointerOverUI only around the frames
 * it runs. AndroidJavaObject.calls is counted before each command, so a Video call made during
 * that command gets the activity's answer at its end. Control, Physics and send print a reason
 * instead of acting when the object they need is missing or hidden.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host. It plays the engine's part: it starts scene 0, runs frames of 1/30 s and
/// turns typed commands into touches, button presses, physics events and host messages.
/// </summary>
public static class Host
{
    /// <summary>
    /// Length of one frame, about 0.0333 s; wait divides its seconds by this to get a frame count.
    /// </summary>
    const float frame = 1f / 30;

    static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "game.prefs");
        string line;
        // Input ends at end of stream, when ReadLine gives null, or at a line that trims to quit,
        // so "  quit " also stops the loop.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line);
        }
    }

    /// <summary>
    /// A fresh engine with the scenes registered and scene 0 loaded; saved values live in prefsFile.
    /// </summary>
    public static void Start(string prefsFile)
    {
        EngineHost.Reset(prefsFile);
        Scenes.Register();
        SceneManager.LoadScene(0);
        // These frames let the new scene's scripts get their Start and first Updates before the
        // first command is read.
        Run(3);
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame(frame);
        }
    }

    /// <summary>
    /// One command. The Android activity stand-in answers Video, once watched, with
    /// Video_CallBack to the menu's MenuManager.
    /// </summary>
    public static void Do(string line)
    {
        // Empty entries are dropped, so "click  Play" still gives two words. An empty line gives
        // no words, FirstOrDefault gives null, and the default branch prints the help.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // This count marks where this command's activity calls begin, so the check at the end sees
        // only calls made during this command.
        int calls = AndroidJavaObject.calls.Count;
        switch (words.FirstOrDefault())
        {
            case "click":
                Button button = Control<Button>(words[1]);
                // Control has already printed why when it returns null. A button that is disabled
                // or not interactable is reported and not invoked, as a real UI ignores such
                // clicks.
                if (button != null && !(button.enabled && button.interactable))
                {
                    Console.WriteLine(words[1] + " is disabled: nothing happens");
                }
                else if (button != null)
                {
                    // The flag stays on for the click and the one frame after it, so that frame
                    // sees the pointer over a UI element and not a bare screen touch.
                    EngineHost.pointerOverUI = true;
                    button.onClick.Invoke();
                    Run(1);
                    EngineHost.pointerOverUI = false;
                }
                break;
            case "toggle":
                Toggle toggle = Control<Toggle>(words[1]);
                if (toggle != null)
                {
                    toggle.isOn = !toggle.isOn;
                }
                break;
            case "tap":
                // The finger is down for exactly one frame. EngineHost reports a press on this
                // frame, and the frames run at the end of Do see the release.
                EngineHost.touch = true;
                Run(1);
                EngineHost.touch = false;
                break;
            case "basket":
                Physics("Net", "OnTriggerExit2D", false);
                break;
            case "hit":
                Physics("Enemy", "OnTriggerEnter2D", false);
                break;
            case "bounce":
                // With a null receiver, Physics sends the collision to the ball's own object.
                Physics(null, "OnCollisionEnter2D", true);
                break;
            case "send":
                GameObject target = GameObject.Find(words[1]);
                // The optional fourth word is parsed as an int and passed as the argument. Without
                // it, null is passed. A missing target skips the send.
                target?.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
                Console.WriteLine(target == null ? "no " + words[1] + " here" : "sent " + words[2]);
                break;
            case "wait":
                // Seconds are read with a dot decimal in any locale. For example, "wait 0.5" gives
                // 0.5 / 0.0333 = 15 frames, and "wait 0.01" rounds 0.3 down to 0 frames.
                Run((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frame));
                break;
            case "show":
                // show and the help text return early, so they run no frames and skip the Video
                // check.
                Show();
                return;
            default:
                Console.WriteLine("commands: click NAME, toggle NAME, tap, basket, hit, bounce, send NAME METHOD [N], wait SECONDS, show, quit");
                return;
        }
        // A timer set in one frame runs at the earliest in the next one, so two frames let
        // zero-delay Invokes and coroutine steps started by the command complete.
        Run(2);
        if (AndroidJavaObject.calls.Skip(calls).Contains("Video"))
        {
            Console.WriteLine("activity: the video was watched, Video_CallBack sent to MenuManager");
            GameObject.Find("MenuManager").SendMessage("Video_CallBack");
            Run(1);
        }
    }

    /// <summary>
    /// The control NAME on an active object, or null after saying why there is none.
    /// </summary>
    static T Control<T>(string name) where T : Component
    {
        // Inactive objects are matched too, so a name that exists but is hidden can be told apart
        // from a missing one. For example, "click Home" picks whichever Home, on the win panel or
        // the game-over panel, is showing.
        var found = EngineHost.Objects().Where(g => g.name == name && g.GetComponent<T>() != null).ToList();
        GameObject shown = found.FirstOrDefault(g => g.activeInHierarchy);
        if (shown == null)
        {
            Console.WriteLine(found.Count == 0 ? "no " + name + " here" : name + " is hidden: nothing happens");
        }
        return shown?.GetComponent<T>();
    }

    /// <summary>
    /// The ball, moving down fast, meets the receiver; a hidden, held or paused ball meets nothing.
    /// </summary>
    static void Physics(string receiver, string message, bool collision)
    {
        GameObject hitBox = GameObject.Find("BallCollider");
        // The body is searched from BallCollider upward, so the Rigidbody2D on the Ball parent is
        // found. GameObject.Find sees only active objects, so a hidden ball gives null.
        Rigidbody2D body = hitBox?.GetComponentInParent<Rigidbody2D>();
        GameObject target = receiver == null ? body?.gameObject : GameObject.Find(receiver);
        if (body == null || target == null || body.isKinematic || Time.timeScale == 0)
        {
            Console.WriteLine("nothing happens: the ball is hidden, not yet released, or the game is paused");
            return;
        }
        // A downward speed of 5 is set before the message, so a receiver that reads the ball's
        // velocity finds it falling.
        body.velocity = new Vector2(0, -5);
        // Trigger messages get the ball's Collider2D as the other collider. A collision gets a
        // new, empty Collision2D.
        target.SendMessage(message, collision ? new Collision2D() : hitBox.GetComponent<Collider2D>());
    }

    /// <summary>
    /// The scene, each active object with its text and state, the timeScale and the saved values.
    /// </summary>
    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene " + scene.name + " (" + scene.buildIndex + "), timeScale " + Time.timeScale);
        foreach (GameObject g in EngineHost.Objects().Where(o => o.activeInHierarchy))
        {
            int depth = 0;
            // depth counts ancestors. Indentation is two spaces per level plus two, so a child of
            // Canvas prints with four spaces.
            for (Transform t = g.transform.parent; t != null; t = t.parent)
            {
                depth++;
            }
            Text text = g.GetComponent<Text>();
            Button button = g.GetComponent<Button>();
            Image image = g.GetComponent<Image>();
            Toggle toggle = g.GetComponent<Toggle>();
            // Each part is added only when its component exists on the object, so a plain object
            // prints its name alone.
            string state = (text != null ? " \"" + text.text + "\"" : "")
                + (button != null && !(button.enabled && button.interactable) ? " [disabled]" : "")
                + (image != null && !image.enabled ? " (image off)" : "")
                + (toggle != null ? (toggle.isOn ? " (on)" : " (off)") : "")
                + (g.GetComponent<Animator>()?.GetBool("msg") == true ? " (message shown)" : "")
                + (g.GetComponent<HingeJoint2D>()?.useMotor == true ? " (motor on)" : "")
                + (g.GetComponent<Rigidbody2D>()?.isKinematic == true ? " (held)" : "")
                + (g.GetComponent<SpriteRenderer>() != null ? " (alpha " + g.GetComponent<SpriteRenderer>().color.a.ToString("0.00") + ")" : "")
                + (g.GetComponent<BascketBack>() != null ? " (x " + g.transform.position.x.ToString("0.00") + ")" : "");
            Console.WriteLine(new string(' ', 2 * depth + 2) + g.name + state);
        }
        // instant is set by the GameManager built in scene 0 and kept across loads, so it exists
        // once Start has run.
        GameManager saved = GameManager.instant;
        Console.WriteLine("saved: coins " + saved.getCoin() + ", level " + saved.getlevel() + ", best " + saved.getTheBestScore()
            + ", sound " + saved.getSound() + ", ball price " + saved.GetPriceBall() + ", flipper price " + saved.GetPriceFlipper());
        Console.WriteLine("saved keys: " + string.Join(" ", EngineHost.saved.Select(p => p.Key + "=" + p.Value)));
    }
}
