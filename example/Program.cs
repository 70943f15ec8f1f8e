// The start: does Unity's part. It loads scene 0 and runs its first frame, then the commands typed on
// standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Scenes.Register fills Engine.Scenes, which Load needs: an index missing from the table is only
// printed and nothing is built.
Scenes.Register();
Engine.Load(0);
// This first frame sends Start and then Update to the scene's behaviours before any command is
// read.
Engine.Frame(0.1f);
string line;
// The loop ends after Application.Quit sets quitting, after a "quit" command, or at the end of
// input.
while (!Engine.quitting && (line = Console.ReadLine()) != null)
{
    // Runs of spaces make no empty words. A blank line gives no words, so FirstOrDefault returns
    // null and the help text is printed.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "wait":
            // The seconds are parsed with a dot as the decimal mark. Wait runs Round(seconds /
            // 0.1) frames, so "wait 1.5" runs 15 frames.
            Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            break;
        case "click":
            // This picks the first MonoBehaviour, in object creation order on active objects, that
            // has a public method of that name. The method is invoked with no arguments.
            var script = Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
                .FirstOrDefault(s => s.GetType().GetMethod(words[1]) != null);
            if (script)
                script.GetType().GetMethod(words[1]).Invoke(script, null);
            else
                Console.WriteLine("No button calls " + words[1]);
            break;
        case "press":
            Engine.Press(words[1]);
            break;
        case "shoot":
            // The one temporary Bullet-tagged collider is passed to OnTriggerEnter N times. Each
            // pass picks the first active EnemyHealth that still has hit points, so once one enemy
            // is down the next one is hit.
            var bullet = new GameObject("Bullet") { tag = "Bullet" }.AddComponent<Collider>();
            for (int i = 0; i < int.Parse(words[1]); i++)
                Engine.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<EnemyHealth>())
                    .FirstOrDefault(e => e && e.hitPoints > 0)?.OnTriggerEnter(bullet);
            UnityEngine.Object.Destroy(bullet.gameObject);
            break;
        case "set":
            var name = words[1].Split('.');
            // The type is looked up by short name in the game's assembly and the engine's
            // assembly. For example, "set General.counter 3" writes the field of the first active
            // General; a static field uses a null target. Without a value the field is only
            // printed.
            var type = new[] { typeof(General), typeof(Engine) }.SelectMany(t => t.Assembly.GetTypes()).First(t => t.Name == name[0]);
            var field = type.GetField(name[1]);
            var target = field.IsStatic ? null : Engine.Find(type);
            if (words.Length > 2)
                field.SetValue(target, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
            Console.WriteLine($"{words[1]} = {field.GetValue(target)}");
            break;
        case "closead":
            // This has an effect only while an Admob interstitial is showing. It then raises
            // onAdClosed for the game's handlers.
            admob.Admob.Instance().closeInterstitial();
            break;
        case "state":
            Console.WriteLine($"scene {Application.loadedLevel} {Application.loadedLevelName}; time scale {Time.timeScale}; audio paused {AudioListener.pause}");
            // Active objects that share a name are counted, giving entries such as "Waypoint x4".
            Console.WriteLine("active: " + string.Join(", ", Engine.Objects.Where(o => o.activeSelf).GroupBy(o => o.name)
                .Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key)));
            Console.WriteLine("keys: " + string.Join(", ", PlayerPrefs.values.Select(p => $"{p.Key}={p.Value}")));
            break;
        case "quit":
            return;
        default:
            Console.WriteLine("Commands: wait S, click METHOD, press NAME, shoot N, set Type.member [value], closead, state, quit");
            break;
    }
}
