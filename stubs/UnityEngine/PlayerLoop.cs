// A plain stand-in for the Unity engine, not Unity: time, input, scene loading and the player
// loop that runs the build's scenes frame by frame, for tests or from typed play input.
namespace UnityEngine;

public static class Time
{
    public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
}

public enum KeyCode { Backspace, Space, A, D, E, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, JoystickButton0, JoystickButton1 }

public static class Input
{
    internal static HashSet<KeyCode> held = new(), heldBefore = new();
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

    public static float GetAxis(string axisName) => axisName == "Horizontal"
        ? Held(KeyCode.RightArrow, KeyCode.D) - Held(KeyCode.LeftArrow, KeyCode.A)
        : Held(KeyCode.UpArrow, KeyCode.W) - Held(KeyCode.DownArrow, KeyCode.S);

    static int Held(KeyCode arrow, KeyCode letter) => held.Contains(arrow) || held.Contains(letter) ? 1 : 0;
}

public static class PlayerLoop
{
    // The build's scene list: the builder of each scene by build index.
    public static List<Action> scenes = new();
    internal static List<GameObject> objects = new();
    public static bool quit;
    internal static int activeScene, nextScene = -1;
    internal static List<Object> doomed = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    internal static List<T> All<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

    public static void Load(int buildIndex)
    {
        objects.Clear();
        touching.Clear();
        nextScene = -1;
        activeScene = buildIndex;
        scenes[buildIndex]();
    }

    public static void Frame(params KeyCode[] keys)
    {
        Input.heldBefore = Input.held;
        Input.held = new HashSet<KeyCode>(keys);
        foreach (var behaviour in All<MonoBehaviour>())
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start", null);
            }
        Each("FixedUpdate");
        foreach (var body in All<Rigidbody2D>())
            body.Step(Time.fixedDeltaTime);
        Triggers();
        Each("Update");
        EndOfFrame();
    }

    static void Each(string methodName)
    {
        foreach (var behaviour in All<MonoBehaviour>())
            behaviour.Call(methodName, null);
    }

    // Sends the trigger messages to both objects of each overlapping pair in which one is a trigger.
    static void Triggers()
    {
        var boxes = All<BoxCollider2D>();
        var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < boxes.Count; i++)
            for (int j = i + 1; j < boxes.Count; j++)
                if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
                    now.Add((boxes[i], boxes[j]));
        foreach (var pair in now)
            Touch(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
        foreach (var pair in touching.Except(now))
            Touch(pair, "OnTriggerExit2D");
        touching = now;
    }

    static void Touch((BoxCollider2D a, BoxCollider2D b) pair, string methodName)
    {
        pair.a.gameObject.Call(methodName, pair.b);
        pair.b.gameObject.Call(methodName, pair.a);
    }

    // Destroyed objects go with their children, then a pending scene load is made.
    static void EndOfFrame()
    {
        objects.RemoveAll(o =>
        {
            for (var t = o.transform; t != null; t = t.parent)
                if (doomed.Contains(t.gameObject))
                    return o.destroyed = true;
            return false;
        });
        doomed.Clear();
        if (nextScene >= 0)
            Load(nextScene);
    }

    // Plays from scene 0: "N KEY..." holds the keys for N frames, "click OBJECT METHOD [NUMBER]"
    // is a button's click; the scene is printed after each line.
    public static void Run(TextReader input)
    {
        Load(0);
        string line;
        while (!quit && (line = input.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words[0] == "click")
            {
                GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
                EndOfFrame();
            }
            else
            {
                var keys = words.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray();
                for (int n = int.Parse(words[0]); n > 0 && !quit; n--)
                    Frame(keys);
            }
            Print();
        }
    }

    static void Print()
    {
        Console.WriteLine("scene " + activeScene);
        foreach (var o in objects)
        {
            var p = o.transform.position;
            var line = $"  {o.name} ({p.x:0.##}, {p.y:0.##}) {o.transform.rotation.eulerAngles.z:0.#} deg";
            if (o.GetComponent<SpriteRenderer>() is { } renderer)
                line += " sprite " + renderer.sprite?.name;
            if (o.GetComponent<UnityEngine.UI.Text>() is { } label)
                line += " text \"" + label.text + "\"";
            if (o.GetComponent<Rigidbody2D>() is { } body)
                line += " " + body.constraints;
            Console.WriteLine(line);
        }
    }
}
