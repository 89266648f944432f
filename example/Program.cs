// The start: builds a scene (the start menu unless one is named) and plays it on typed lines of
// "<frames> [Fire1] [Fire2] [Space] [Escape]": that many frames of 1/60 s with those buttons held,
// a key going down on the first of them. After each line, and when a level is left, it prints a
// status line with what was seen and heard since the last one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {
    static int printed;

    public static void Main(string[] args) {
        string scene = args.Length > 0 ? args[0] : "start";
        int sheep = args.Length > 1 ? int.Parse(args[1]) : 5;
        Scenes.Build(scene, sheep);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) {
                continue;
            }
            Input.held = new HashSet<string>(words.Skip(1));
            Input.down = new HashSet<KeyCode>(words.Where(w => w == "Space" || w == "Escape").Select(Enum.Parse<KeyCode>));
            for (int frame = int.Parse(words[0]); frame > 0 && !Host.quit; --frame) {
                Host.Frame(1 / 60f);
                Input.down.Clear();
                if (Host.levelToLoad != null) {
                    Print(scene);
                    scene = Host.levelToLoad;
                    Scenes.Build(scene, sheep);
                }
            }
            Print(scene);
        }
    }

    static void Print(string scene) {
        string status = string.Format("{0} t={1:F2}s", scene, Host.time);
        GameMaster master = Object.FindObjectOfType<GameMaster>();
        HerdController herd = Object.FindObjectOfType<HerdController>();
        if (master != null && herd != null) {
            status += " sheep=" + master.SheepCount() + " digits=" + string.Concat(GameObject.FindGameObjectsWithTag(Tags.ScoreSign).Select(d => d.name[6]))
                + " center=" + herd.massCenter + " shepherd=" + herd.transform.position + " heading=" + herd.shephard.direction
                + " camera=" + Camera.main.transform.position;
            foreach (MainTimeManaged managed in Object.FindObjectsOfType(typeof(MainTimeManaged))) {
                status += " " + managed.gameObject.name;
                if (managed._animator != null) {
                    status += string.Format(" speed={0:0.###}", managed._animator.speed);
                } else if (managed._animation != null) {
                    status += string.Format(" speed={0:0.###}", managed._animation[managed.animationName].speed);
                }
                foreach (AudioSource sound in managed.GetComponents<AudioSource>().Where(s => s.clip.name == managed._audioSourceName)) {
                    status += string.Format(" pitch={0:0.###}", sound.pitch);
                }
            }
        }
        Console.WriteLine(status + " | " + string.Join("; ", Host.events.Skip(printed).Distinct()));
        printed = Host.events.Count;
    }
}
