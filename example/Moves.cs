/*
 * Reads moves as text, one per line, and carries them out on the objects of the top screen. Each
 * move's verb is checked against Forms and its named objects are looked up before anything
 * happens. It then does what a finger would do: it runs a button's onClick delegates, or sends
 * OnPress, or sends OnTriggerEnter and OnTriggerStay. The pressed set and shownStack live across
 * calls to Run. Each move ends with one Host.Frame, except wait and rub, which move time on
 * themselves, and then ShowStack.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's moves, one a line, on the objects of the top screen, named or given by a path
/// (Parent/Child). After each move time goes on by one frame; `wait` and `rub` take longer.
/// </summary>
public static class Moves
{
    /// <summary>
    /// Printed before play starts, and again whenever a line has an unknown verb or the wrong
    /// number of words.
    /// </summary>
    public const string Help = "moves: look | tap B | press X | release X | drag X T | rub X T S | center C | push STATE | wait S";
    /// <summary>
    /// The stack text last printed. It starts empty, so the first ShowStack prints unless the stack
    /// itself joins to an empty string.
    /// </summary>
    static string shownStack = "";
    /// <summary>
    /// Objects held down by press. It is a set, so a second press of the same object sends no
    /// second OnPress until release removes it.
    /// </summary>
    static readonly HashSet<GameObject> pressed = new HashSet<GameObject>();

    // How many words each move takes, and how many of them name objects.
    static readonly Dictionary<string, (int words, int objects)> Forms = new Dictionary<string, (int, int)>
    {
        // The object words always come right after the verb. For "rub Spoon Tub 2" there are 4
        // words: Spoon and Tub are looked up, and "2" is read as seconds.
        ["look"] = (1, 0), ["tap"] = (2, 1), ["press"] = (2, 1), ["release"] = (2, 1), ["center"] = (2, 1),
        ["push"] = (2, 0), ["wait"] = (2, 0), ["drag"] = (3, 2), ["rub"] = (4, 2)
    };

    static GameNavigationController Nav { get { return GameNavigationController.Instance; } }

    /// <summary>
    /// Splits the line, checks its form, finds its objects, runs the verb, moves time on and prints
    /// the stack if it changed.
    /// </summary>
    public static void Run(string line)
    {
        // Dropping empty entries lets doubled spaces pass, and a blank line does nothing at all,
        // not even a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // For example, "tap" on its own has 1 word where tap needs 2, so only Help is printed.
        if (!Forms.TryGetValue(words[0], out var form) || words.Length != form.words)
        {
            Console.WriteLine(Help);
            return;
        }
        // ToList looks up every name before the check, so each missing one gets its own message.
        // The move then ends with no frame and no stack print.
        var objects = words.Skip(1).Take(form.objects).Select(Find).ToList();
        if (objects.Contains(null)) return;
        switch (words[0])
        {
            case "look": Look(); break;
            case "tap":
                // With no UIButton the empty list runs nothing, but the move still costs a frame.
                if (Touchable(objects[0], "tapped")) EventDelegate.Execute(objects[0].GetComponent<UIButton>()?.onClick ?? new List<EventDelegate>());
                break;
            case "press":
                // Add returns false for an object already held, so pressing twice sends
                // OnPress(true) once.
                if (Touchable(objects[0], "pressed") && pressed.Add(objects[0])) objects[0].SendMessage("OnPress", true);
                break;
            case "release":
                // As with a finger, only what was pressed is released.
                if (pressed.Remove(objects[0])) objects[0].SendMessage("OnPress", false);
                else Console.WriteLine(words[1] + " is not pressed");
                break;
            case "drag": Drag(objects[0], objects[1]); break;
            case "rub":
                // A rub that can't start as a drag ends here. It gets no frame, because the line
                // after the switch skips rub.
                if (!Drag(objects[0], objects[1])) break;
                // Found once. This is the transform the drag moved, which may be the drag's target
                // and not the item.
                var moved = Moved(objects[0]);
                // Frames run until the host clock reaches the end. The 1e-6 slack keeps rounding
                // from adding one more frame, and a zero or unreadable time runs no frames.
                for (double end = Host.time + Seconds(words[3]); Host.time < end - 1e-6;)
                {
                    Host.Frame();
                    // The touch lasts while the item stays where it was dragged.
                    var gap = moved.position - objects[1].transform.position;
                    if (Math.Abs(gap.x) + Math.Abs(gap.y) < 1e-4f) Touch(objects[0], objects[1], "OnTriggerStay");
                }
                break;
            case "center":
                // Centering works only on a card whose direct parent has a UICenterOnChild.
                var grid = objects[0].transform.parent.GetComponent<UICenterOnChild>();
                if (grid == null) Console.WriteLine(words[1] + " is not a card of a grid");
                else grid.CenterOn(objects[0].transform);
                break;
            case "push":
                // The word must parse as a GameState name, for example "push MainMenu".
                if (Enum.TryParse(words[1], out GameNavigationController.GameState state)) Nav.PushPanel(state);
                else Console.WriteLine("no state " + words[1]);
                break;
            case "wait": Host.Run(Seconds(words[1])); break;
        }
        // Each move but wait and rub gets exactly one frame here, so its effects land before the
        // stack is printed.
        if (words[0] != "wait" && words[0] != "rub") Host.Frame();
        ShowStack();
    }

    /// <summary>Prints the screen stack when it has changed.</summary>
    public static void ShowStack()
    {
        // Each panel is shown by its ToString. The text is compared with the last one printed, so
        // an unchanged stack prints nothing.
        var stack = string.Join(" > ", Nav.panelStack);
        if (stack != shownStack) Console.WriteLine("screens: " + stack);
        shownStack = stack;
    }

    static double Seconds(string text)
    {
        // Read with the invariant culture, so "0.5" means half a second in any locale. Text that
        // can't be read gives 0.
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) ? seconds : 0;
    }

    /// <summary>
    /// Each part of the path is matched against every object below the last one found, not just its
    /// children, and the first match in depth-first order wins. So "Grid/2" finds the first object
    /// named 2 anywhere under the first Grid. If there is no top screen, or any part fails, the
    /// result is null and a message is printed.
    /// </summary>
    static GameObject Find(string path)
    {
        var found = Nav.TopPanel == null ? null : Nav.TopPanel.gameObject;
        foreach (var part in path.Split('/'))
        {
            found = found == null ? null : Below(found).FirstOrDefault(go => go.name == part);
        }
        if (found == null) Console.WriteLine("no " + path + " on this screen");
        return found;
    }

    /// <summary>Every object under root, shown or hidden, depth first.</summary>
    public static IEnumerable<GameObject> Below(GameObject root)
    {
        // Recursive and lazy. Enumerating a Transform yields inactive children too, so hidden
        // objects are included.
        foreach (Transform child in root.transform)
        {
            yield return child.gameObject;
            foreach (var go in Below(child.gameObject)) yield return go;
        }
    }

    // A touch reaches a shown object whose collider, if it has one, is on.
    static bool Touchable(GameObject go, string what)
    {
        var collider = go.GetComponent<Collider>();
        // An object must be active in the hierarchy. Having no collider counts as touchable, but a
        // disabled collider does not.
        if (go.activeInHierarchy && (collider == null || collider.enabled)) return true;
        Console.WriteLine(go.name + " can't be " + what + (go.activeInHierarchy ? ": its collider is off" : ": it is hidden"));
        return false;
    }

    /// <summary>
    /// Touchability is checked before the drag, so a hidden item reports "hidden" even if it also
    /// has no drag. On success the moved transform jumps straight to the target's world position in
    /// one step, and then OnTriggerEnter is sent.
    /// </summary>
    static bool Drag(GameObject item, GameObject target)
    {
        var drag = item.GetComponent<UIDragObject>();
        if (!Touchable(item, "dragged")) return false;
        if (drag == null || !drag.enabled)
        {
            Console.WriteLine(item.name + " can't be dragged: " + (drag == null ? "it has no drag" : "its drag is off"));
            return false;
        }
        Moved(item).position = target.transform.position;
        Touch(item, target, "OnTriggerEnter");
        return true;
    }

    static Transform Moved(GameObject item)
    {
        // Called only after Drag has found a UIDragObject on the item. A drag with no target moves
        // the item itself.
        var target = item.GetComponent<UIDragObject>().target;
        return target != null ? target : item.transform;
    }

    // The item and its children with a collider on meet the target's collider.
    static void Touch(GameObject item, GameObject target, string message)
    {
        var other = target.GetComponent<Collider>();
        // A hidden target, or one with no collider or with its collider off, receives nothing.
        if (!target.activeInHierarchy || other == null || !other.enabled) return;
        // The item and all its descendants are copied to a list before any message is sent. This
        // way a receiver that changes the hierarchy does not disturb the walk.
        foreach (var go in new[] { item }.Concat(Below(item)).ToList())
        {
            var collider = go.GetComponent<Collider>();
            // Each receiver gets the target's collider as the argument, as Unity's trigger
            // messages do.
            if (go.activeInHierarchy && collider != null && collider.enabled) go.SendMessage(message, other);
        }
    }

    static void Look()
    {
        // Unlike ShowStack, this prints the stack even when it has not changed.
        Console.WriteLine("screens: " + string.Join(" > ", Nav.panelStack));
        Describe(Nav.TopPanel.gameObject, 0);
    }

    static void Describe(GameObject go, int depth)
    {
        // A hidden object is skipped along with its whole subtree.
        if (!go.activeInHierarchy) return;
        var parts = new List<string> { new string(' ', 2 * depth) + go.name };
        if (go.tag != "Untagged") parts.Add("tag " + go.tag);
        var texture = go.GetComponent<UITexture>();
        if (texture != null)
        {
            parts.Add("texture " + (texture.mainTexture == null ? "none" : texture.mainTexture.name));
            // Alpha and fill are listed only when they are not 1, and colour only when r, g or b
            // is not 1 (alpha is ignored). An untouched texture shows just its name.
            if (texture.alpha != 1f) parts.Add("alpha " + F(texture.alpha));
            if (texture.fillAmount != 1f) parts.Add("fill " + F(texture.fillAmount));
            if (texture.color.r != 1f || texture.color.g != 1f || texture.color.b != 1f) parts.Add("colour " + texture.color);
        }
        var sprite = go.GetComponent<UI2DSprite>();
        if (sprite != null) parts.Add("sprite " + sprite.sprite2D?.name);
        var bar = go.GetComponent<UIProgressBar>();
        if (bar != null) parts.Add("progress " + F(bar.value));
        var collider = go.GetComponent<Collider>();
        if (collider != null) parts.Add("collider " + (collider.enabled ? "on" : "off"));
        var drag = go.GetComponent<UIDragObject>();
        if (drag != null) parts.Add("drag " + (drag.enabled ? "on" : "off"));
        if (go.GetComponent<UIButton>() != null) parts.Add("button");
        var grid = go.GetComponent<UICenterOnChild>();
        if (grid != null && grid.centeredObject != null) parts.Add("centred on " + grid.centeredObject.name);
        // Each enabled tweener adds its own entry, such as "TweenScale playing".
        parts.AddRange(go.GetComponents<UITweener>().Where(t => t.enabled).Select(t => t.GetType().Name + " playing"));
        // "turning" is added once, however many of these behaviours are enabled.
        if (go.GetComponents<MonoBehaviour>().Any(b => (b is CircleRotation || b is NeddleRotation || b is UI2DSpriteAnimation) && b.enabled)) parts.Add("turning");
        var camera = go.GetComponent<Camera>();
        if (camera != null) parts.Add("camera " + (camera.enabled ? "on " + camera.rect + " size " + F(camera.orthographicSize) : "off"));
        Console.WriteLine(string.Join(", ", parts));
        foreach (Transform child in go.transform) Describe(child.gameObject, depth + 1);
    }

    /// <summary>
    /// Rounds to three places. Adding 0.0 turns a rounded -0 into 0, and the format drops trailing
    /// zeros, so 0.12345f prints "0.123" and 1f prints "1".
    /// </summary>
    static string F(float value) { return (Math.Round(value, 3) + 0.0).ToString("0.###", CultureInfo.InvariantCulture); }
}
