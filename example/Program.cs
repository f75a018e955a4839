// The start: does Unity's part and no more. Builds the scene, plays its first frame, then reads
// host events from standard input, one a line, each followed by one frame unless it says otherwise.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        IslandScene scene = new IslandScene(args.Length > 0 ? args[0] : null);
        // One frame runs before any event is read, so the scene has played once before the first
        // input.
        Engine.Frame();
        // Reads until standard input ends; blank lines play no frame.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                if (line.Trim().Length > 0) Play(scene, line);
            }
            catch (Exception e)
            {
                // Each line fails alone: "frames" with no number makes n empty, n[0] throws
                // IndexOutOfRangeException, and the next line is read.
                Debug.Log(e.GetType().Name + ": " + e.Message); // as the engine logs what a script throws, and plays on
            }
        }
    }

    public static void Play(IslandScene scene, string line)
    {
        string[] parts = line.Trim().Split(' ', 2);
        string rest = parts.Length > 1 ? parts[1].Trim() : "";
        // Words that fail to parse become 0, so "click 10 abc" clicks at (10, 0); android and ios
        // skip parsing because rest is message text, passed whole with its spaces.
        float[] n = parts[0] == "android" || parts[0] == "ios" ? null
            : rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f).ToArray();
        switch (parts[0])
        {
            case "frames":
                Frames((int)n[0]);
                return;
            case "key":
                string name = rest.Split(' ')[0];
                // Digits map from Alpha1, so "3" gives Alpha1 + 2, which is Alpha3, and "0" gives
                // Alpha0; other names must match a KeyCode name exactly, case included, or
                // Enum.Parse throws.
                KeyCode key = char.IsDigit(name[0]) ? KeyCode.Alpha1 + (name[0] - '1') : Enum.Parse<KeyCode>(name);
                Input.pressed.Add(key);
                Input.held.Add(key);
                // n also holds the key word, parsed as 0 when it is a name, so the frame count is
                // the second number: "key W 5" holds W for 5 frames.
                Frames(n.Length > 1 ? (int)n[1] : 1);
                Input.held.Remove(key);
                // Like frames, this has already played its frames and skips the single frame at
                // the end.
                return;
            case "click":
                Input.mouseDown = true;
                // The mouse state is set here and is not reset before the frame.
                Input.mousePosition = new Vector3(n[0], n[1], 0f);
                break;
            case "swipe":
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
                Input.mouseX = n[0];
                Input.mouseY = n[1];
                break;
            case "pinch":
                Input.touches = new[]
                {
                    new Touch { fingerId = 0, phase = TouchPhase.Moved, position = new Vector2(n[0], n[1]) },
                    new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(n[2], n[3]) },
                };
                break;
            case "touchui":
                EventSystem.current.SetPointerOver(0, scene[rest]);
                Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
                break;
            case "release":
                EventSystem.current.SetPointerOver(0, null);
                Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
                break;
            case "button":
                scene[rest].GetComponent<Button>().onClick.Invoke();
                break;
            case "tap":
                // Every click handler on the object is called, each with pointerEnter set to that
                // object.
                foreach (IPointerClickHandler handler in scene[rest].GetComponents<IPointerClickHandler>())
                {
                    handler.OnPointerClick(new PointerEventData { pointerEnter = scene[rest] });
                }
                break;
            case "android":
                GameObject.Find("SendAndGetMessage").GetComponent<SendAndGetMessage>().AndroidGetMessage(rest);
                break;
            case "ios":
                GameObject.Find("SendAndGetMessage").GetComponent<SendAndGetMessage>().IOSGetMessage(rest);
                break;
            case "show":
                Show(scene[rest]);
                break;
            default:
                Console.WriteLine("unknown host event: " + line);
                // An unknown word plays no frame.
                return;
        }
        // Every other event plays exactly one frame.
        Engine.Frame();
    }

    static void Frames(int count)
    {
        // A count of 0 or less plays no frame.
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static void Show(GameObject shown)
    {
        Transform t = shown.transform;
        Console.WriteLine(shown.name + ": position " + t.position + " angles " + t.eulerAngles + " scale " + t.localScale
            + (shown.activeInHierarchy ? " active" : " inactive") + " tag " + shown.tag);
        foreach (Component component in shown.GetComponents<Component>())
        {
            // Only the listed component types print a line; all others map to null and are
            // skipped.
            string held = component switch
            {
                Text x => "text \"" + x.text + "\" " + x.color,
                Image x => "image " + x.color,
                Animator x => "animator state " + x.currentState + ", speed " + x.speed.ToString(CultureInfo.InvariantCulture),
                Camera x => "field of view " + x.fieldOfView.ToString(CultureInfo.InvariantCulture),
                Light x => "intensity " + x.intensity.ToString(CultureInfo.InvariantCulture),
                MeshRenderer x => "material " + x.material?.name + " " + x.material?.color + (x.enabled ? "" : ", hidden"),
                ClickYuanDianEvs x => "course id " + x.SeekID,
                _ => null,
            };
            if (held != null) Console.WriteLine("  " + held);
        }
    }
}
