/*
 * Drives a Unity-style engine from text. The constructor points the shared static Engine at this
 * host's writer, resource folder and scene builder. Load and the frame methods advance the engine,
 * and Command parses one line into calls on Input, Tap or Show. Because the constructor calls
 * Engine.Reset, building a second Host clears whatever the first one set in Engine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the scripts: builds the named scene, runs frames, and turns a person's
/// commands (one a line) into Unity input. Tests drive the game through the same class.
/// </summary>
public class Host
{
    /// <summary>
    /// Fixed step used for every frame this class runs, so game time moves 1/30 s per frame
    /// whatever the wall time.
    /// </summary>
    public const float FrameTime = 1f / 30f;
    readonly TextWriter output;

    public Host() : this(Console.Out) { }
    public Host(TextWriter output)
    {
        this.output = output;
        // Reset runs before the assignments below so they land on the fresh engine state and are
        // not wiped.
        Engine.Reset();
        Engine.Out = output;
        Engine.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        Engine.SceneBuilder = Scenes.Build;
    }

    /// <summary>Builds a scene as Application.LoadLevel would.</summary>
    public bool Load(string scene)
    {
        Application.LoadLevel(scene);
        // Steps the engine once with zero elapsed time after LoadLevel, before the loaded name is
        // checked. The result is true only when the loaded name equals the request and
        // Scenes.Known accepts it, so an unknown scene yields false whatever loadedLevelName
        // reports.
        Engine.Frame(0f);
        return Application.loadedLevelName == scene && Scenes.Known(scene);
    }

    /// <summary>
    /// Each frame gets FrameTime; an n of zero or less runs nothing.
    /// </summary>
    public void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(FrameTime); }
    /// <summary>
    /// Rounds up to whole frames: 0.05 s is 1.5 frames and runs 2, while zero or a negative time
    /// runs none.
    /// </summary>
    public void Seconds(float s) { Frames((int)Math.Ceiling(s / FrameTime)); }
    public void Quit() { Engine.Quit(); }

    /// <summary>Runs one command; false for quit.</summary>
    public bool Command(string line)
    {
        // Tokens are split on spaces with empties dropped, so repeated spaces are harmless. A
        // blank line, or one whose first token starts with #, is skipped and still returns true.
        string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        try
        {
            switch (a[0])
            {
                // frames defaults to one frame. tap and show rejoin the remaining tokens with
                // single spaces, so names containing spaces work. key holds for exactly one frame,
                // while keydown and keyup change the key and leave it that way. mouse treats down
                // and drag as button 0 held and any other word as released, at z 0.
                case "frames": Frames(a.Length > 1 ? int.Parse(a[1]) : 1); break;
                case "seconds": Seconds(F(a[1])); break;
                case "tap": Tap(string.Join(" ", a, 1, a.Length - 1)); Frames(1); break;
                case "key": Input.SetKey(a[1], true); Frames(1); Input.SetKey(a[1], false); break;
                case "keydown": Input.SetKey(a[1], true); break;
                case "keyup": Input.SetKey(a[1], false); break;
                case "axis": Input.SetAxis(a[1], F(a[2])); break;
                case "mouse": Input.SetMouse(0, a[1] == "down" || a[1] == "drag", new Vector3(F(a[2]), F(a[3]), 0)); break;
                case "touch": Touch(a); break;
                case "show": Show(string.Join(" ", a, 1, a.Length - 1)); break;
                case "quit": return false;
                default: output.WriteLine("unknown command: " + a[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // A missing argument surfaces as IndexOutOfRangeException and an unparseable number as
            // FormatException. Both print this line and keep the session going; other exception
            // types are not caught here.
            output.WriteLine("bad command: " + line);
        }
        return true;
    }

    /// <summary>
    /// Parses with the invariant culture, so 0.5 reads the same under any machine locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>touch &lt;began|moved|ended&gt; x y [finger]</summary>
    static void Touch(string[] a)
    {
        // Phase names match regardless of case, so began and Began both work; the finger is 0 when
        // the fifth token is absent.
        TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), a[1], true);
        int finger = a.Length > 4 ? int.Parse(a[4]) : 0;
        UnityEngine.Touch t = new UnityEngine.Touch { fingerId = finger, phase = phase, position = new Vector2(F(a[2]), F(a[3])), tapCount = 1 };
        List<UnityEngine.Touch> list = new List<UnityEngine.Touch>(Input.touches);
        // A touch for a finger already in the list replaces it and takes deltaPosition from the
        // old position. For example, finger 0 at (100, 200) then moved to (130, 200) gives a delta
        // of (30, 0). A new finger is appended with a zero delta.
        int i = list.FindIndex(x => x.fingerId == finger);
        if (i >= 0) { t.deltaPosition = t.position - list[i].position; list[i] = t; } else list.Add(t);
        Input.SetTouches(list.ToArray());
    }

    /// <summary>What EZGUI does on a touch: the button's delegate gets the button. Among buttons of
    /// the same name, the first one that is shown takes the tap; "&lt;object&gt;/&lt;button&gt;" takes
    /// only a button under an object of that name.</summary>
    public bool Tap(string name)
    {
        // Only the last slash splits: "Panel/1_Yes_Button" gives under Panel and button
        // 1_Yes_Button. A name with no slash leaves under null, so any parent matches.
        string under = name.Contains("/") ? name.Substring(0, name.LastIndexOf('/')) : null;
        string button = name.Substring(name.LastIndexOf('/') + 1);
        // The first button whose name and ancestor match and whose own Tap returns true ends the
        // search. An exception from a button's Tap goes to Engine.Report and still counts as
        // taken, so no later button gets the tap.
        foreach (UIButton b in UnityEngine.Object.FindObjectsOfType(typeof(UIButton)))
            try { if (b.name == button && (under == null || Under(b.transform, under)) && b.Tap()) return true; }
            catch (Exception e) { Engine.Report(e); return true; }
        output.WriteLine("no shown button named " + name);
        return false;
    }

    static bool Under(Transform t, string name)
    {
        // Starts at the parent, so the button's own name never counts, then checks every ancestor
        // up to the root.
        for (t = t.parent; t != null; t = t.parent) if (t.name == name) return true;
        return false;
    }

    /// <summary>Prints an object's state and its scripts' public fields.</summary>
    public void Show(string name)
    {
        // GameObject.Find only returns active objects, hence the wording of the message.
        GameObject go = GameObject.Find(name);
        if (go == null) { output.WriteLine("no active object named " + name); return; }
        Transform t = go.transform;
        output.WriteLine(string.Format("{0}: active={1} tag={2} position={3} rotation={4}", go.name, go.activeInHierarchy, go.tag, t.position, t.eulerAngles));
        foreach (Component c in go.GetComponents(typeof(Component)))
        {
            // Transform is skipped because its position and rotation are already on the object
            // line.
            if (c is Transform) continue;
            // Audio sources show whether they play, animations list their enabled states, and
            // renderers show their shared material's main texture; any other component gets no
            // extra text.
            string state = c is AudioSource ? " playing=" + ((AudioSource)c).isPlaying
                : c is Animation ? " playing=" + string.Join(",", Playing((Animation)c))
                : c is Renderer ? " _MainTex=" + ((Renderer)c).sharedMaterial.mainTexture : "";
            output.WriteLine("  " + c.GetType().Name + state);
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                object v = f.GetValue(c);
                // Arrays go through Items, which caps their length. Everything else is converted
                // with the invariant culture so numbers print the same on every locale.
                string s = v is Array ? "[" + string.Join(", ", Items((Array)v)) + "]" : Convert.ToString(v, CultureInfo.InvariantCulture);
                output.WriteLine("    " + f.Name + " = " + s);
            }
        }
    }
    static IEnumerable<string> Playing(Animation a)
    {
        foreach (AnimationState s in a) if (s.enabled) yield return s.name;
    }
    static IEnumerable<string> Items(Array a)
    {
        int n = 0;
        // The check runs before each item, so the 13th becomes "..." and the loop stops. A
        // 20-element array prints 12 values and "...", while a 12-element one prints all 12.
        foreach (object o in a) { if (n++ == 12) { yield return "..."; yield break; } yield return Convert.ToString(o, CultureInfo.InvariantCulture); }
    }
}
