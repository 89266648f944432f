// Does the host's part that Unity's scenes did: builds each scene of the game in code, with the
// public fields that the scene would set. Art and sound are blank placeholders: audio clips carry
// only the names that the classes look up.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
    /// <summary>The level's path: the shepherd walks it in 100 seconds.</summary>
    public static readonly Vector3[] Path = { new Vector3(0, 0, 0), new Vector3(120, 0, 0), new Vector3(120, 60, 0), new Vector3(240, 60, 0) };

    /// <summary>Empties the scene and builds the named one; sheep sets the herd's sheepsNumber.</summary>
    public static void Build(string name, int sheep = 5) {
        Host.Clear();
        if (name == "start") {
            new GameObject("Menu").AddComponent<StartGame>();
        } else if (name == "level-1") {
            BuildLevel(sheep);
        } else {
            new GameObject("Screen").AddComponent<KeyLevelChanger>();
        }
    }

    static void BuildLevel(int sheep) {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraAnim>();
        camera.AddComponent<FPSCounter>();
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject master = new GameObject("GameMaster");
        master.AddComponent<ScoreManager>();
        GameMaster gameMaster = master.AddComponent<GameMaster>();
        master.AddComponent<TimeLordController>();

        new GameObject("Sheep counter").tag = Tags.SheepNoCounter;
        for (int digit = 0; digit < 10; ++digit) {
            new GameObject("score_" + digit);
        }

        GameObject shepherd = new GameObject("Shepherd");
        shepherd.tag = Tags.Shepherd;
        gameMaster.HerdController = shepherd;
        HerdController herd = shepherd.AddComponent<HerdController>();
        herd.shephard = shepherd.AddComponent<ShephardController>();
        herd.sheepsNumber = sheep;
        shepherd.AddComponent<iTweenPath>().nodes = new List<Vector3>(Path);
        Sound(shepherd, "beee1");
        Sound(shepherd, "beee2");
        Sound(shepherd, "beee3");

        GameObject template = new GameObject("Sheep");
        Host.objects.Remove(template);
        template.AddComponent<Sheep>();
        template.AddComponent<BoidBehavior>();
        template.AddComponent<Rigidbody2D>().drag = 2;
        template.AddComponent<Collider2D>();
        template.AddComponent<Animator>();
        herd.sheepPrefab = template;

        // The herd circles about 5 units around the shepherd: traps 6.5 units off the path catch
        // it on some rounds only.
        Place<DragonController>(30, 6.5f, 1, true, "smok-ogien", "spalenie");
        Place<HammerBehaviour>(70, -6.5f, 1, true, "sciana-przesuwanie2", "krew-zgniatanie");
        Place<RockBehavior>(126.5f, 30, 1, true, "glaz-toczy-sie", "krew-glaz");
        Place<SawBladeBehavior>(170, 53.5f, 1, true, "pila-tarczowa-ciecie");
        Place<WholeBehavior>(200, 66.5f, 1, false);

        Place<PlatformBehavior>(50, -12, 1, false, "skrzypienie1").AddComponent<Animation>().states["Platform"] = new AnimationState();
        GameObject radiator = Place<RadiatorBehavior>(100, -12, 1, false, "skrzypienie1");
        radiator.AddComponent<Animation>().states["RadiatorAnimation"] = new AnimationState();
        radiator.AddComponent<Rigidbody2D>();
        GameObject radiator2 = Place<RadiatorBehavior2>(140, 72, 1, true, "skrzypienie1");
        radiator2.AddComponent<Rigidbody2D>();
        Place<SawFrameBehavior>(170, 72, 1, true, "pila-tarczowa-obrot", "pila-tarczowa-ciecie");
        Place<MusicBehavior>(0, -30, 0, false, "owieczki normalne");

        Place<OnTriggerLevelChange>(240, 60, 8, false).GetComponent<OnTriggerLevelChange>().changeTo = "WinLevel";
    }

    /// <summary>An object with the behaviour at (x, y), a trigger of that radius when above 0, and sounds of those clips.</summary>
    static GameObject Place<T>(float x, float y, float radius, bool animator, params string[] clips) where T : MonoBehaviour, new() {
        GameObject placed = new GameObject(typeof(T).Name);
        placed.transform.position = new Vector3(x, y, 0);
        if (radius > 0) {
            placed.AddComponent<Collider2D>().radius = radius;
        }
        if (animator) {
            placed.AddComponent<Animator>();
        }
        foreach (string clip in clips) {
            Sound(placed, clip);
        }
        placed.AddComponent<T>();
        return placed;
    }

    static void Sound(GameObject owner, string clip) {
        owner.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
    }
}
