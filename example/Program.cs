// Does Unity's part of starting the game: the build's four scenes, made in code from the real
// scripts with their fields set as a scene would, then the play loop on standard input.
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class Game
{
    public static void Main()
    {
        BuildScenes();
        PlayerLoop.Run(Console.In);
    }

    public static void BuildScenes()
    {
        PlayerLoop.scenes = new List<Action> { MainMenu, Level, EndMenu, EndMenu };
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Box(GameObject o, float width, float height, bool trigger)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return o;
    }

    static Sprite[] Sprites(params string[] names) => Array.ConvertAll(names, n => new Sprite { name = n });

    // Scene 0; its buttons are "click Menu ChangeScene 1" and "click Menu Quit".
    static void MainMenu()
    {
        Make("Menu", 0, 0).AddComponent<Menu>();
        var label = Make("Version", 0, -3);
        label.AddComponent<VersionText>().versionText = label.AddComponent<TextMeshProUGUI>();
    }

    // Scenes 2 (caught) and 3 (won): the last run's time, and buttons ChangeScene 0 or 1 and Quit.
    static void EndMenu()
    {
        Make("Menu", 0, 0).AddComponent<Menu>().TimeText = Make("Time", 0, 2).AddComponent<Text>();
    }

    // Scene 1: the path runs along y = 0 past the key, the locked door and the teleporter into
    // the second room, where the monster patrols above a wall, to the goal.
    static void Level()
    {
        var player = Box(Make("Player", 0, 0, "Player"), 1, 1, false);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.speed = 5;
        movement.TimerText = Make("TimerText", 0, 0).AddComponent<TextMeshProUGUI>();
        player.AddComponent<Inventory>();
        player.AddComponent<PickUp>();
        var looks = player.AddComponent<spritechange>();
        var sprites = Sprites("idle", "walk1", "walk2", "action");
        (looks.spriteidle, looks.spritewalk1, looks.spritewalk2, looks.spriteaction) = (sprites[0], sprites[1], sprites[2], sprites[3]);

        var camera = Make("Camera", 0, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraFollowPlayer>().player = player;

        var key = Box(Make("Key", 3, 0, "Interactable"), 1, 1, true).AddComponent<Interactablehylly>();
        key.Destroyable = true;
        key.ItemName = "Key";

        var door = Make("Door", 6, 0.5f);
        var hinge = door.AddComponent<Rigidbody2D>();
        var doorLock = door.AddComponent<LockForDoor>();
        doorLock.locked = true;
        doorLock.DoorPivot = hinge;
        var swing = door.AddComponent<Door>();
        swing.rb = hinge;
        swing.GravityToDefaultRotation = 10;
        var padlock = Box(Make("Lock", 6, 0, "Interactable"), 1, 1, true);
        padlock.transform.parent = door.transform;
        var latch = padlock.AddComponent<Interactablehylly>();
        latch.Locked = true;
        latch.Key = "Key";

        var up = Box(Make("TeleporterUp", 10, 0), 1, 1, true).AddComponent<Teleporter>();
        up.up = true;
        up.player = player;
        Box(Make("TeleporterDown", 31, 0), 1, 1, true).AddComponent<Teleporter>().player = player;

        var monster = Make("Monster", 44, 6);
        monster.AddComponent<Rigidbody2D>();
        monster.AddComponent<SpriteRenderer>();
        var ai = monster.AddComponent<MonsterAI>();
        ai.speedolitos = 3;
        ai.PatrolPoints = new[] { Make("PatrolA", 39, 6).transform, Make("PatrolB", 49, 6).transform };
        var steps = monster.AddComponent<MonsterSpriteSwapper>();
        sprites = Sprites("monster idle", "monster walk1", "monster walk2");
        (steps.idle, steps.walk1, steps.walk2, steps.TimeToStep) = (sprites[0], sprites[1], sprites[2], 0.3f);
        var vision = Box(Make("Vision", 0, 0), 4, 4, true);
        vision.transform.parent = monster.transform;
        vision.transform.localPosition = new Vector3(0, 2, 0);
        vision.AddComponent<seeplayer>();
        monster.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);

        Box(Make("Wall", 45, 2), 20, 1, false);
        Box(Make("Goal", 54, 0), 1, 1, true).AddComponent<WinScript>();
    }
}
