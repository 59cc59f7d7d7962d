/*
 * The start: plays the Unity player's part. It registers the two scene builders, loads build scene 0
 * and then reads typed commands, one a line, from standard input (the touch screen):
 *   show [PATH] | tap PATH | drag PATH PATH | wait S | back | pause | resume | quit
 * An object is named by its path from its root, `#k` picking the k-th of siblings sharing a name.
 * The PATH of show and tap is the rest of the line, so it may hold spaces ("Scroll View").
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every method is static and works on whatever objects the registered scene builders created, so
/// commands act on the live scene graph rather than a copy.
/// </summary>
public static class Program
{
    static int Main(string[] args)
    {
        // The flag only picks which builder fills build scene 0; scene 1 is the game in both
        // cases.
        bool splash = args.Contains("--splash");
        SceneManager.RegisterBuilder(0, splash ? Scenes.BuildSplash : Scenes.BuildBoot);
        SceneManager.RegisterBuilder(1, Scenes.BuildGame);
        SceneManager.LoadScene(0);
        EngineLoop.Frame();
        string line;
        // The quit flag is checked before each read, so a quit stops the loop without consuming
        // another line; end of input (ReadLine returning null) also ends it.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Only a first word starting with '#' marks a comment line, so a path segment such as
            // "Item#1" later on the line is unaffected.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            Run(words);
            // Output is flushed after each command so a reader on the other end of the pipe sees
            // each command's output before sending the next.
            Console.Out.Flush();
        }
        // OnApplicationQuit is broadcast only after a quit command, not when input simply runs
        // out.
        if (Application.quitRequested)
        {
            EngineLoop.Broadcast("OnApplicationQuit");
        }
        return 0;
    }

    static void Run(string[] words)
    {
        // For example "tap UIRoot/Scroll View" splits into three words and is rejoined to
        // "UIRoot/Scroll View"; runs of spaces collapse to one because empty entries were dropped.
        if ((words[0] == "show" || words[0] == "tap") && words.Length > 2)
        {
            words = new[] { words[0], string.Join(" ", words.Skip(1)) };
        }
        switch (words[0])
        {
            case "show":
                // The frame runs before printing, so the listing shows the state after the command
                // that preceded it.
                EngineLoop.Frame();
                Show(words.Length > 1 ? words[1] : null);
                break;
            case "tap":
                Tap(Find(words, 1));
                break;
            case "drag":
                Drag(Find(words, 1), Find(words, 2));
                break;
            case "wait":
                // Seconds become a frame count by dividing by the step and rounding, with at least
                // one frame; with a step of 0.02, "wait 0.5" gives 25 frames and "wait 0" gives 1.
                int frames = Math.Max(1, (int)Math.Round(double.Parse(words[1]) / EngineLoop.Step));
                // The loop stops early if a frame requests quit.
                for (int i = 0; i < frames && !Application.quitRequested; i++)
                {
                    EngineLoop.Frame();
                }
                break;
            case "back":
                Input.PressKey(KeyCode.Escape);
                EngineLoop.Frame();
                break;
            case "pause":
                EngineLoop.Broadcast("OnApplicationPause", true);
                EngineLoop.Frame();
                break;
            case "resume":
                EngineLoop.Broadcast("OnApplicationPause", false);
                EngineLoop.Frame();
                break;
            case "quit":
                Application.Quit();
                break;
            // An unknown command still advances one frame, like every other command except quit.
            default:
                Console.WriteLine("unknown command: " + words[0]);
                EngineLoop.Frame();
                break;
        }
    }

    /// <summary>
    /// Walks the path one segment at a time from the roots, searching only the children of the
    /// previous match. For "Item#2" the name is "Item" and k is 2, so the third sibling named Item
    /// is taken. A '#' at position 0 or a non-number after it leaves the whole segment as the name,
    /// since a failed parse leaves k at 0.
    /// </summary>
    public static GameObject Find(string[] words, int index)
    {
        if (words.Length <= index)
        {
            Console.WriteLine("missing path");
            return null;
        }
        string path = words[index];
        IEnumerable<GameObject> level = EngineLoop.Roots();
        GameObject found = null;
        foreach (var part in path.Split('/'))
        {
            string name = part;
            int k = 0;
            int hash = part.LastIndexOf('#');
            if (hash > 0 && int.TryParse(part.Substring(hash + 1), out k))
            {
                name = part.Substring(0, hash);
            }
            found = level.Where(g => g.name == name).Skip(k).FirstOrDefault();
            if (found == null)
            {
                Console.WriteLine("unknown path: " + path);
                return null;
            }
            level = Children(found);
        }
        return found;
    }

    /// <summary>
    /// Lazily yields the transform's children in order, including inactive ones.
    /// </summary>
    static IEnumerable<GameObject> Children(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            yield return go.transform.GetChild(i).gameObject;
        }
    }

    /// <summary>
    /// A null or inactive object, or blocked input, skips the press but still runs a frame and
    /// clears touching. A UI Button gets its onClick invoked directly; anything else receives
    /// OnPress true, OnPress false, then OnClick, and a missing handler is ignored.
    /// </summary>
    public static void Tap(GameObject go)
    {
        if (go != null && go.activeInHierarchy && InputOpen())
        {
            Input.SetTouching(true);
            var button = Get<Button>(go);
            if (button != null)
            {
                button.onClick.Invoke();
            }
            else
            {
                go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            }
        }
        EngineLoop.Frame();
        Input.SetTouching(false);
    }

    /// <summary>
    /// The drag moves by the world-space difference between target and item, split across two
    /// frames. hoveredObject points at the target only while OnDragEnd and the release are sent, so
    /// a drop handler can read it. Only the item's activity is checked.
    /// </summary>
    static void Drag(GameObject item, GameObject target)
    {
        if (item != null && target != null && item.activeInHierarchy && InputOpen())
        {
            Input.SetTouching(true);
            item.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            item.SendMessage("OnDragStart", null, SendMessageOptions.DontRequireReceiver);
            EngineLoop.Frame();
            Vector3 delta = target.transform.position - item.transform.position;
            item.SendMessage("OnDrag", new Vector2(delta.x, delta.y), SendMessageOptions.DontRequireReceiver);
            EngineLoop.Frame();
            UICamera.hoveredObject = target;
            item.SendMessage("OnDragEnd", null, SendMessageOptions.DontRequireReceiver);
            item.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            UICamera.hoveredObject = null;
        }
        EngineLoop.Frame();
        Input.SetTouching(false);
    }

    // NGUI takes no touch while every UICamera is switched off.
    static bool InputOpen()
    {
        // With no UICamera at all, input counts as open.
        var cameras = UnityEngine.Object.FindObjectsOfType<UICamera>();
        if (cameras.Length > 0 && !cameras.Any(c => c.enabled))
        {
            Console.WriteLine("input blocked");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Given a path, it prints that subtree with child names built from the path as typed. Without
    /// one, it prints every root, suffixed so each can be passed back to Find.
    /// </summary>
    static void Show(string path)
    {
        if (path != null)
        {
            var go = Find(new[] { "show", path }, 1);
            if (go != null)
            {
                Print(go, path);
            }
            return;
        }
        var roots = EngineLoop.Roots().ToList();
        foreach (var go in roots)
        {
            Print(go, Unique(go, roots));
        }
    }

    /// <summary>
    /// The index counts only same-named siblings, which matches Find's '#k'. Three siblings named
    /// Item print as Item#0, Item#1 and Item#2, while a lone name gets no suffix.
    /// </summary>
    static string Unique(GameObject go, List<GameObject> siblings)
    {
        var same = siblings.Where(g => g.name == go.name).ToList();
        return same.Count > 1 ? go.name + "#" + same.IndexOf(go) : go.name;
    }

    // Reads a component without the placeholder's habit of adding a missing one.
    static T Get<T>(GameObject go) where T : Component
    {
        var all = go.GetComponents<T>();
        return all.Length > 0 ? all[0] : null;
    }

    /// <summary>
    /// An object that is itself inactive is skipped together with its whole subtree; activeSelf is
    /// used, so the inherited state is not what decides this. The fields are appended in a fixed
    /// order: label, sprite, text, disabled, slider. A slider value of 0.333 prints as 0.33, and 1
    /// prints as 1.
    /// </summary>
    static void Print(GameObject go, string path)
    {
        if (!go.activeSelf)
        {
            return;
        }
        var text = new StringBuilder(path);
        var label = Get<UILabel>(go);
        if (label != null)
        {
            text.Append("  \"").Append(label.text).Append('"');
        }
        var sprite = Get<UISprite>(go);
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
        {
            text.Append("  [").Append(sprite.spriteName).Append(']');
        }
        var uiText = Get<Text>(go);
        if (uiText != null)
        {
            text.Append("  \"").Append(uiText.text).Append('"');
        }
        var button = Get<UIButton>(go);
        if (button != null && (!button.isEnabled || !button.enabled))
        {
            text.Append("  (disabled)");
        }
        var slider = Get<UISlider>(go);
        if (slider != null)
        {
            text.Append("  value=").Append(slider.value.ToString("0.##"));
        }
        Console.WriteLine(text);
        // The child list is taken once, so the suffixes from Unique use one consistent order.
        var children = Children(go).ToList();
        foreach (var child in children)
        {
            Print(child, path + "/" + Unique(child, children));
        }
    }
}
