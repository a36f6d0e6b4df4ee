using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so the tests that share the stand-in's static state run one at a time.
public class GameTests
{
    /// <summary>
    /// The empty frame runs every Start and one full frame, so the timer already reads 0.02 s; in
    /// the menu scenes, which have no Player, the result is null.
    /// </summary>
    static GameObject Load(int buildIndex)
    {
        Game.BuildScenes();
        PlayerLoop.Load(buildIndex);
        PlayerLoop.Frame();
        return GameObject.Find("Player");
    }

    /// <summary>
    /// Each frame holds the same keys, so a key counts as pressed only in the first frame of the
    /// run.
    /// </summary>
    static void Frames(int count, params KeyCode[] keys)
    {
        for (; count > 0; count--)
            PlayerLoop.Frame(keys);
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// A scene change asked for during a frame is loaded at that frame's end, so this shows it only
    /// after Frames returns.
    /// </summary>
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void ArrowsAndWasdMoveThePlayerAtItsSpeedAndNoFasterOnADiagonal()
    {
        // The velocity set in a frame's Update moves the body from the next frame on: 10 steps of 0.1.
        foreach (var (keys, x, y) in new[] { (new[] { KeyCode.RightArrow }, 1f, 0f), (new[] { KeyCode.W, KeyCode.A }, -0.7071f, 0.7071f) })
        {
            // A fresh load puts the player back at (0, 0) for each case; 10 steps × 0.02 s × speed
            // 5 give 1 unit, and the diagonal case expects 1/√2 of that on each axis.
            var player = Load(1).transform;
            Frames(11, keys);
            Assert.Equal((x, y), (player.position.x, player.position.y), (a, b) => Math.Abs(a.Item1 - b.Item1) + Math.Abs(a.Item2 - b.Item2) < 0.001f);
        }
    }

    [Fact]
    public void TimerLabelRunsFromZero()
    {
        Load(1);
        Assert.Equal("Time: 00:00:020", Find<TMPro.TextMeshProUGUI>("TimerText").text);
    }

    [Fact]
    public void CameraFollowsThePlayerAtItsOwnDepth()
    {
        var player = Load(1).transform;
        Frames(10, KeyCode.W);
        var camera = GameObject.Find("Camera").transform.position;
        Assert.Equal((player.position.x, player.position.y, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void ActingAtTheKeyPutsItInTheInventory()
    {
        var player = Load(1);
        // The player moves 24 steps of 0.1 to x = 2.4, under 1 unit from the key's centre at x =
        // 3, so the two 1×1 boxes overlap.
        Frames(25, KeyCode.D);
        Frames(1, KeyCode.E);
        Assert.Equal(new[] { "Key" }, player.GetComponent<Inventory>().items);
        Assert.Null(GameObject.Find("Key"));
    }

    [Fact]
    public void TheKeyUnlocksTheDoor()
    {
        Load(1);
        var door = Find<Rigidbody2D>("Door");
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, door.constraints);
        Frames(25, KeyCode.D);
        // Space here and JoystickButton0 below act as E does in the other tests; once unlocked,
        // the door's position stays frozen but it may turn.
        Frames(1, KeyCode.Space);
        Frames(35, KeyCode.D);
        Frames(1, KeyCode.JoystickButton0);
        Assert.Null(GameObject.Find("Lock"));
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, door.constraints);
    }

    [Fact]
    public void LockStaysWithoutTheKeyAndAFailedTryDropsTheTarget()
    {
        var player = Load(1);
        Frames(60, KeyCode.D);
        Frames(1, KeyCode.E);
        Assert.NotNull(GameObject.Find("Lock"));
        player.GetComponent<Inventory>().items.Add("Key");
        // An empty frame between the two E frames, or the second would not count as a new press.
        Frames(1);
        Frames(1, KeyCode.E);
        Assert.NotNull(GameObject.Find("Lock"));
        // Walking about 2 units left and back leaves the lock's trigger and enters it again, and
        // only then does E take the lock.
        Frames(20, KeyCode.A);
        Frames(20, KeyCode.D);
        Frames(1, KeyCode.E);
        Assert.Null(GameObject.Find("Lock"));
    }

    [Fact]
    public void DoorSwingsBackToRest()
    {
        Load(1);
        var door = Find<Door>("Door");
        door.SendMessage("EnableUsage");
        door.transform.rotation = Quaternion.AngleAxis(60, Vector3.forward);
        // 500 frames are 10 s of play for the door to settle near its rest angle.
        Frames(500);
        Assert.InRange(Mathf.Abs(door.NeededRotationDistanceFromEuler()), 0, 2);
        Assert.InRange(Mathf.Abs(door.rb.angularVelocity), 0, 1);
    }

    [Fact]
    public void DoorTurnsTheShortWayAcrossZero()
    {
        Load(1);
        var door = Find<Door>("Door");
        // At 350° with rest at 10°, the short way is +20° across zero rather than −340°.
        foreach (var (rest, at, direction, distance) in new[] { (10f, 350f, 1, 20f), (350f, 10f, -1, -20f) })
        {
            door.TargetRotation = rest;
            door.transform.rotation = Quaternion.AngleAxis(at, Vector3.forward);
            Assert.Equal(direction, door.NeededRotationDirectionFromEuler());
            Assert.Equal(distance, door.NeededRotationDistanceFromEuler(), 3);
        }
    }

    [Theory]
    [InlineData("TeleporterUp", false, 36)]
    [InlineData("TeleporterDown", false, 5)]
    [InlineData("TeleporterUp", true, 39)]
    public void TeleportersMoveThePlayerAlongX(string name, bool oneToTwo, float x)
    {
        var player = Load(1).transform;
        var teleporter = Find<Teleporter>(name);
        teleporter.OneToTwo = oneToTwo;
        player.position = teleporter.transform.position;
        Frames(1);
        Assert.Equal(x, player.position.x, 3);
    }

    [Fact]
    public void MonsterPatrolsEachPointInTurnAndBackToTheFirst()
    {
        Load(1);
        var monster = Find<MonsterAI>("Monster");
        var reached = new List<int>();
        // At speed 3, 0.06 a frame, the 5 units from x = 44 to PatrolA and the 10 to PatrolB and
        // back take about 417 of the 500 frames, too few for a fourth point.
        for (int frame = 0; frame < 500; frame++)
        {
            int index = monster.CurPatIndex;
            var at = monster.transform.position;
            Frames(1);
            if (monster.CurPatIndex != index)
            {
                Assert.True(Vector3.Distance(at, monster.PatrolPoints[index].position) < 1);
                reached.Add(index);
            }
        }
        Assert.Equal(new[] { 0, 1, 0 }, reached);
    }

    [Fact]
    public void MonsterStepsAlternateAndHaltShowsIdle()
    {
        Load(1);
        var steps = Find<MonsterSpriteSwapper>("Monster");
        Assert.Same(steps.walk2, steps.spriterenderer.sprite);
        // 15 frames are 0.3 s, the TimeToStep set in the level, so the step sprite has changed
        // once.
        Frames(15);
        Assert.Same(steps.walk1, steps.spriterenderer.sprite);
        steps.SendMessage("Halt");
        Frames(30);
        Assert.Same(steps.idle, steps.spriterenderer.sprite);
        steps.SendMessage("Proceed");
        Frames(1);
        Assert.Same(steps.walk2, steps.spriterenderer.sprite);
    }

    [Fact]
    public void MonsterSeesThePlayerUnlessAWallStandsBetween()
    {
        var player = Load(1).transform;
        var vision = GameObject.Find("Vision").transform.position;
        player.position = vision - new Vector3(0, 2, 0);
        GameObject.Find("Wall").transform.position = vision - new Vector3(0, 1, 0);
        Frames(3);
        Assert.Equal(1, Scene);
        // Vision is found again because the patrolling monster, and its child with it, has moved
        // during the three frames.
        player.position = GameObject.Find("Vision").transform.position - new Vector3(0, 1, 0);
        Frames(3);
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void ReachingTheGoalWins()
    {
        Load(1).transform.position = GameObject.Find("Goal").transform.position;
        Frames(1);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void BackspaceRestartsTheLevelAndItsTimer()
    {
        Load(1);
        Frames(20, KeyCode.D);
        Frames(1, KeyCode.Backspace);
        // The restart loads at the end of the Backspace frame; the empty frame after it starts the
        // new level, whose timer then reads one frame's 0.02 s.
        Frames(1);
        Assert.Equal(0, GameObject.Find("Player").transform.position.x);
        Assert.Equal(0.02f, PlayerMovement.Timer);
    }

    [Fact]
    public void PlayerSpritesFollowWalkingAndActing()
    {
        var sprite = Load(1).GetComponent<SpriteRenderer>();
        Assert.Equal("idle", sprite.sprite.name);
        Frames(1, KeyCode.D);
        Assert.Equal("walk1", sprite.sprite.name);
        Frames(25, KeyCode.D);
        Assert.Equal("walk2", sprite.sprite.name);
        Frames(1, KeyCode.D, KeyCode.E);
        Assert.Equal("action", sprite.sprite.name);
        Frames(15);
        Assert.Equal("idle", sprite.sprite.name);
    }

    [Fact]
    public void MenusPlayQuitAndShowTheLastRunsTime()
    {
        Load(0);
        GameObject.Find("Menu").SendMessage("ChangeScene", 1);
        Frames(1);
        Assert.Equal(1, Scene);
        // Timer is static, so the value set here carries into both end menus: 75.25 s shows as
        // 01:15:250.
        PlayerMovement.Timer = 75.25f;
        foreach (int menu in new[] { 2, 3 })
        {
            Load(menu);
            Assert.Equal("Time: 01:15:250", Find<Text>("Time").text);
        }
        GameObject.Find("Menu").SendMessage("Quit");
        Assert.True(PlayerLoop.quit);
        // quit is static and would otherwise stay set for later tests.
        PlayerLoop.quit = false;
    }

    [Fact]
    public void MainMenuShowsTheVersion()
    {
        Load(0);
        Assert.Equal(Application.version, Find<Text>("Version").text);
    }

    [Fact]
    public void TimeToStringPadsAndCutsMilliseconds()
    {
        Assert.Equal("01:15:250", Utility.TimeToString(75.25f));
        // 7.8125 ms is cut to 007, not rounded to 008.
        Assert.Equal("00:05:007", Utility.TimeToString(5.0078125f));
        Assert.Equal("10:00:000", Utility.TimeToString(600));
    }
}
