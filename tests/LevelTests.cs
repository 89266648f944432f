/*
 * Runs the level scene that Scenes builds and checks the level's jobs: each test rebuilds a scene,
 * steps Host.Frame at 1/60 s with buttons held through Frames, and then reads the herd, the
 * camera, the time-managed speeds, the logged Host.events and Host.levelToLoad. Host, Input and
 * the seeded Random are static and shared by every test. Scenes.Build clears the scene's objects
 * but not the event log, Input or Host.quit, so Level and the tests reset those themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The level's jobs, run on the example's scenes frame by frame with buttons held.</summary>
public class LevelTests {
    /// <summary>
    /// Runs one frame after building so that every component has had Awake and Start (the herd's
    /// sheep exist by then); clearing events and keys first drops anything an earlier test left
    /// behind.
    /// </summary>
    static HerdController Level(int sheep) {
        Scenes.Build("level-1", sheep);
        Host.events.Clear();
        Input.down.Clear();
        Frames(1);
        return Object.FindObjectOfType<HerdController>();
    }

    /// <summary>
    /// Input.held is replaced and not added to, so a button named in one call is released by the
    /// next call that leaves it out; Input.down is left as it is, so a key set down stays down
    /// here.
    /// </summary>
    static void Frames(int count, params string[] held) {
        Input.held = new HashSet<string>(held);
        for (int i = 0; i < count; ++i) {
            Host.Frame(1 / 60f);
        }
    }

    /// <summary>
    /// Throws when the scene has no component of that type, because FindObjectOfType then gives
    /// null.
    /// </summary>
    static Transform Find<T>() where T : Component {
        return Object.FindObjectOfType<T>().transform;
    }

    /// <summary>The animator or animation speed and the sound pitch of every time-managed object.</summary>
    static List<float> Speeds() {
        List<float> speeds = new List<float>();
        foreach (MainTimeManaged managed in Object.FindObjectsOfType(typeof(MainTimeManaged))) {
            if (managed._animator != null) {
                speeds.Add(managed._animator.speed);
            } else if (managed._animation != null) {
                speeds.Add(managed._animation[managed.animationName].speed);
            }
            speeds.AddRange(managed.GetComponents<AudioSource>().Where(s => s.clip.name == managed._audioSourceName).Select(s => s.pitch));
        }
        return speeds;
    }

    [Fact]
    public void HerdSpawnsItsSheepAsChildrenThatFlockAroundTheShepherd() {
        HerdController herd = Level(10);
        Assert.Equal(10, herd.boids.Count);
        Assert.Equal(10, Object.FindObjectsOfType(typeof(Sheep)).Length);
        Assert.All(herd.boids, boid => Assert.Same(herd.transform, boid.transform.parent));
        Assert.All(herd.boids, boid => Assert.InRange(Vector2.Distance(boid.transform.position, herd.transform.position), 0, 7.1f));
        // Pushing one sheep 20 units out checks that it comes back: after 300 frames (5 s), all
        // ten are within 8 units of the shepherd.
        herd.boids[0].transform.localPosition = new Vector3(20, 0, 0);
        Frames(300);
        Assert.Equal(10, herd.boids.Count);
        Assert.All(herd.boids, boid => Assert.InRange(Vector2.Distance(boid.transform.position, herd.transform.position), 0, 8));
        // The shepherd, and his sheep with him, take one more step after the center is taken.
        Assert.InRange(herd.boids.Average(b => b.transform.position.x) - herd.massCenter.x, 0, 0.1);
        Assert.Equal(herd.boids.Average(b => b.transform.position.y), herd.massCenter.y, 3);
    }

    [Fact]
    public void LoneSheepFeelsOnlyThePullFromOutsideTheFreeRadius() {
        HerdController herd = Level(1);
        Rigidbody2D body = herd.boids[0].rigidbody2D;
        // At 2 units from the shepherd the sheep stays still once its velocity is zeroed; at 8
        // units it is pulled back toward him, so its x velocity turns negative.
        herd.boids[0].transform.localPosition = new Vector3(2, 0, 0);
        Frames(1);
        body.velocity = Vector2.zero;
        Frames(30);
        Assert.Equal(Vector2.zero, body.velocity);
        herd.boids[0].transform.localPosition = new Vector3(8, 0, 0);
        Frames(2);
        Assert.True(body.velocity.x < 0);
    }

    [Fact]
    public void ShepherdWalksHisPathOnlyWithASheepNearAndBleats() {
        HerdController herd = Level(5);
        // The path is 300 units long (120 + 60 + 120) and Scenes gives it 100 seconds, so 3 units
        // a second: with Level's frame, about 2.02 s of walking puts x near 6 on the first leg,
        // heading +x.
        Frames(120);
        Assert.InRange(herd.transform.position.x, 5.9f, 6.1f);
        Assert.Equal(new Vector2(1, 0), herd.shephard.direction);
        Assert.Contains(Host.events, e => e.StartsWith("sound beee"));
        // With the near distance at 0, no sheep counts as near, so the shepherd must not move.
        herd.distanceToShepherd = 0;
        Vector3 stopped = herd.transform.position;
        Frames(60);
        Assert.Equal(stopped, herd.transform.position);
    }

    [Fact]
    public void CameraFollowsTheMassCenterLedAlongTheHeading() {
        HerdController herd = Level(5);
        Frames(120);
        Vector3 camera = Camera.main.transform.position;
        // On the first leg the heading is +x, so the camera should sit about 10 units ahead of the
        // mass center and keep the z of -10 that Scenes gave it.
        Assert.InRange(Vector2.Distance(camera, herd.massCenter + new Vector3(10, 0, 0)), 0, 3);
        Assert.Equal(-10, camera.z, 3);
    }

    [Fact]
    public void EmptyHerdLeavesCameraAndShepherdWhereTheyAre() {
        HerdController herd = Level(3);
        Frames(60);
        foreach (BoidBehavior boid in herd.boids.ToList()) {
            // Every sheep dies at once by falling; with no herd left, neither the camera nor the
            // shepherd may move.
            boid.GetComponent<Sheep>().KillObject(KillTypes.Fall);
        }
        Vector3 camera = Camera.main.transform.position, shepherd = herd.transform.position;
        Frames(60);
        Assert.Equal(camera, Camera.main.transform.position);
        Assert.Equal(shepherd, herd.transform.position);
    }

    [Fact]
    public void TimeControlEasesEveryTrapAndPropFromItsCurrentSpeed() {
        Level(5);
        // Holding Fire1 for 1.5 s brings all 16 values to 0.02; Fire2 then eases each up to 5
        // without leaving 0.02 to 5; with both released they ease back to 1 within 90 frames.
        Assert.Equal(16, Speeds().Count);
        Frames(90, "Fire1");
        Assert.All(Speeds(), speed => Assert.Equal(0.02f, speed, 4));
        List<float> easing = new List<float>();
        for (int i = 0; i < 90; ++i) {
            Frames(1, "Fire2");
            easing.AddRange(Speeds());
        }
        Assert.All(easing, speed => Assert.InRange(speed, 0.0199f, 5.0001f));
        Assert.All(Speeds(), speed => Assert.Equal(5, speed, 4));
        Frames(2);
        Assert.All(Speeds(), speed => Assert.InRange(speed, 1, 5));
        Frames(88);
        Assert.All(Speeds(), speed => Assert.Equal(1, speed, 4));
        // Slow wins when both buttons are held.
        Frames(90, "Fire1", "Fire2");
        Assert.All(Speeds(), speed => Assert.Equal(0.02f, speed, 4));
    }

    [Fact]
    public void TrapsKillTheSheepThatEnterWithTheirKindOfDeath() {
        HerdController herd = Level(5);
        List<BoidBehavior> sheep = herd.boids.ToList();
        var traps = new[] {
            (Find<DragonController>(), "burn", "spalenie"), (Find<HammerBehaviour>(), "flatten", "krew-zgniatanie"),
            (Find<RockBehavior>(), "flatten", "krew-glaz"), (Find<SawBladeBehavior>(), "cut", "pila-tarczowa-ciecie"),
            (Find<WholeBehavior>(), "fall", null) };
        for (int i = 0; i < traps.Length; ++i) {
            Host.events.Clear();
            // Sheep i is moved onto trap i; one frame later it must have left the herd, with
            // exactly one trigger naming its death and one sound of the trap's clip (none for the
            // hole).
            sheep[i].transform.position = traps[i].Item1.position;
            Frames(1);
            Assert.DoesNotContain(sheep[i], herd.boids);
            Assert.Equal(new[] { "trigger " + traps[i].Item2 }, Host.events.Where(e => e.StartsWith("trigger")));
            Assert.Equal(traps[i].Item3 == null ? 0 : 1, Host.events.Count(e => e == "sound " + traps[i].Item3));
        }
    }

    [Fact]
    public void NothingDiesWithoutAKillableOrInAPropsTrigger() {
        HerdController herd = Level(5);
        // A prop over a trap, and a sheep inside the saw frame, must not cause any death.
        Find<PlatformBehavior>().position = Find<DragonController>().position;
        herd.boids[0].transform.position = Find<SawFrameBehavior>().position;
        Frames(1);
        Assert.Equal(5, herd.boids.Count);
        Assert.DoesNotContain(Host.events, e => e.StartsWith("trigger") || e == "sound spalenie" || e == "sound pila-tarczowa-ciecie");
    }

    [Fact]
    public void CountFallsByOneADeathAndIsDrawnAsDigitsWithARipLine() {
        HerdController herd = Level(12);
        GameMaster master = Object.FindObjectOfType<GameMaster>();
        Transform placeholder = GameObject.FindWithTag(Tags.SheepNoCounter).transform;
        for (int count = 11; count >= 10; --count) {
            herd.boids[0].transform.position = Find<RockBehavior>().position;
            // Two rock kills of the twelve sheep bring the count to 11 and then 10.
            Frames(2);
            Assert.Equal(count, master.SheepCount());
        }
        GameObject[] digits = GameObject.FindGameObjectsWithTag(Tags.ScoreSign);
        // The count 10 is drawn as clones of the score_1 and score_0 objects, children of the
        // counter placeholder at local x 0 and 7.
        Assert.Equal(new[] { "score_1(Clone)", "score_0(Clone)" }, digits.Select(d => d.name));
        Assert.All(digits, d => Assert.Same(placeholder, d.transform.parent));
        Assert.Equal(new[] { 0f, 7f }, digits.Select(d => d.transform.localPosition.x));
        Assert.Contains(Host.events, e => Regex.IsMatch(e, @"^gui RIP \w+ \(Flatten\)$"));
    }

    [Fact]
    public void LosingTheLastSheepLoadsLooseLevel() {
        HerdController herd = Level(2);
        herd.boids[0].transform.position = Find<HammerBehaviour>().position;
        // The first hammer kill leaves one sheep and loads nothing; boids[0] is then the last
        // sheep, and killing it loads LooseLevel.
        Frames(1);
        Assert.Null(Host.levelToLoad);
        herd.boids[0].transform.position = Find<HammerBehaviour>().position;
        Frames(1);
        Assert.Equal("LooseLevel", Host.levelToLoad);
    }

    [Fact]
    public void FpsCounterShowsTheFrameRateInItsColourBand() {
        Level(1);
        // Each rate runs for 1.5 s; the expected colours are green at 60, yellow at 45, magenta at
        // 20 and red at 58.
        foreach ((float rate, Color colour) in new[] { (60f, Color.green), (45f, Color.yellow), (20f, Color.magenta), (58f, Color.red) }) {
            for (int i = 0; i < rate * 1.5f; ++i) {
                Host.Frame(1 / rate);
            }
            Assert.Equal(colour, GUI.contentColor);
            // The expected text is 1/(1/rate) in float, so it carries the same rounding as a rate
            // taken back from the frame length.
            Assert.Equal("gui FPS: " + (1 / (1 / rate)), Host.events.Last(e => e.StartsWith("gui FPS")));
        }
    }

    [Fact]
    public void MenusAndLevelChangesLoadTheirLevels() {
        foreach ((string scene, KeyCode key, string level) in new[] {
                ("start", KeyCode.Space, "ComicLevel"), ("ComicLevel", KeyCode.Space, "level-1"), ("LooseLevel", KeyCode.Escape, "level-1") }) {
            Scenes.Build(scene);
            Input.down = new HashSet<KeyCode> { key };
            Host.Frame(1 / 60f);
            Assert.Equal(level, Host.levelToLoad);
        }
        Scenes.Build("start");
        Input.down = new HashSet<KeyCode> { KeyCode.Escape };
        Host.Frame(1 / 60f);
        Assert.True(Host.quit);
        // Host.Clear does not reset quit, so the test resets it before building the level.
        Host.quit = false;
        HerdController herd = Level(5);
        herd.boids[0].transform.position = Find<OnTriggerLevelChange>().position;
        Frames(1);
        Assert.Equal("WinLevel", Host.levelToLoad);
    }
}
