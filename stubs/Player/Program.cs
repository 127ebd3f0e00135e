// Stands in for the Unity player: boots the game (a "Boot" object with Core, a blank "Ground" placeholder),
// gives each loaded scene a new Boot object with Core in place of the old one, runs frames in game time
// and plays typed commands (README.md, "Start the game").
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using FairyGUI;
using UnityEngine;

public class PlayerShell
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public GameObject boot;

    public void Boot(string saveFolder)
    {
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = Path.GetFullPath(saveFolder);
        new GameObject("Ground").tag = "Ground";
        NewCore();
        // Each scene holds a Core: on a load its object goes with the old scene and the new scene's comes.
        UnityEngine.SceneManagement.SceneManager.onLoaded += () => { UnityEngine.Object.DestroyImmediate(boot); NewCore(); };
        Engine.Run(1f);
    }

    void NewCore()
    {
        boot = new GameObject("Boot");
        boot.AddComponent<Core>();
    }

    // Runs one command line; returns its output (lines ending in '\n', empty when there is nothing to say).
    public string Exec(string line)
    {
        var sb = new StringBuilder();
        string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        try
        {
            string err = w[0] switch
            {
                "show" => Show(sb),
                "wait" => Need(w, 2) ?? Run(float.Parse(w[1], Inv)),
                "key" => Need(w, 2) ?? Act(() => Input.PressKey(Enum.Parse<KeyCode>(w[1], true))),
                "click" => Need(w, 2) ?? Click(w[1]),
                "type" => Need(w, 2) ?? Type(w[1], w.Length > 2 ? w[2] : ""),
                "slide" => Need(w, 3) ?? Slide(w[1], double.Parse(w[2], Inv)),
                "drag" => Need(w, 3) ?? Drag(w[1], w[2]),
                _ => "unknown command: " + w[0] + " (show, click, type, slide, drag, key, wait)"
            };
            if (err != null) sb.Append("error: ").Append(err).Append('\n');
        }
        catch (Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            sb.Append("exception: ").Append(e.GetType().Name).Append(": ").Append(e.Message).Append('\n');
            var st = (e.StackTrace ?? "").Split('\n');
            for (int i = 0; i < st.Length && i < 4; i++) sb.Append("  ").Append(st[i].Trim()).Append('\n');
        }
        return sb.ToString();
    }

    static string Need(string[] w, int n) => w.Length < n ? "missing argument for " + w[0] : null;
    static string Run(float s) { Engine.Run(s); return null; }
    // the action, then ~0.1 s of game time (run even when a handler threw, as the player's frames go on)
    static string Act(Action a) { try { a(); } finally { Engine.Run(0.1f); } return null; }

    // PATH: child names joined by '/' from GRoot (a shown child is preferred); a number picks a child by index.
    public static GObject Find(string path, out string error)
    {
        error = null;
        GObject cur = GRoot.inst;
        foreach (var seg in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            if (cur == GRoot.inst && seg == "GRoot") continue;
            GObject next = null;
            if (cur is GComponent c)
            {
                bool isIndex = int.TryParse(seg, out int idx);
                if (!(c is GList) || !isIndex)
                    for (int i = 0; i < c.numChildren; i++)
                    {
                        var ch = c.GetChildAt(i);
                        if (ch.name == seg && (next == null || (!next.shown && ch.shown))) next = ch;
                    }
                if (next == null && isIndex && idx >= 0 && idx < c.numChildren) next = c.GetChildAt(idx);
            }
            if (next == null) { error = "path not found: " + path + " (no '" + seg + "' in " + cur.name + ")"; return null; }
            cur = next;
        }
        return cur;
    }

    static GObject Target(string path, out string error)
    {
        var o = Find(path, out error);
        if (o != null && !o.shown) { error = "not shown: " + path; return null; }
        return o;
    }

    static string Click(string path)
    {
        var o = Target(path, out string err);
        if (o == null) return err;
        if (!o.touchableInTree) return "not touchable: " + path;
        return Act(o.SimulateClick);
    }

    static string Type(string path, string text)
    {
        var o = Target(path, out string err);
        if (o == null) return err;
        if (!(o is GTextInput t)) return "not an input: " + path;
        return Act(() => { t.text = text; t.onChanged.Call(); });
    }

    static string Slide(string path, double v)
    {
        var o = Target(path, out string err);
        if (o == null) return err;
        if (!(o is GSlider s)) return "not a slider: " + path;
        return Act(() => { s.value = Math.Clamp(v, s.min, s.max); s.onChanged.Call(); });
    }

    static string Drag(string path, string toPath)
    {
        var src = Target(path, out string err);
        var dst = src == null ? null : Target(toPath, out err);
        if (dst == null) return err;
        if (!src.draggable && src.hasEventListeners("onTouchBegin")) return Touch(src, dst);
        if (!src.draggable) return "not draggable: " + path;
        bool started = false, got = false;
        Act(() =>
        {
            src.onDragStart.Call();
            started = DragDropManager.inst.dragging;
            if (started) got = DragDropManager.inst.DropOn(dst);
        });
        return !started ? "no drag started by " + path : got ? null : "nothing takes a drop at " + toPath;
    }

    // A finger instead (e.g. a joystick): touches the source's centre, moves on the stage to the target's
    // centre, holds for the frames of one step and lifts there (global coordinates).
    static string Touch(GObject src, GObject dst)
    {
        Vector2 a = src.LocalToGlobal(new Vector2(src.width / 2, src.height / 2)), b = dst.LocalToGlobal(new Vector2(dst.width / 2, dst.height / 2));
        Act(() => { src.onTouchBegin.Call(new InputEvent { x = a.x, y = a.y }); Stage.inst.onTouchMove.Call(new InputEvent { x = b.x, y = b.y }); });
        return Act(() => Stage.inst.onTouchEnd.Call(new InputEvent { x = b.x, y = b.y }));
    }

    static string Show(StringBuilder sb) { Print(sb, GRoot.inst, 0, ""); return null; }

    static void Print(StringBuilder sb, GObject o, int depth, string prefix)
    {
        sb.Append(' ', depth * 2).Append(prefix).Append(o.name == "" ? "-" : o.name).Append(" (").Append(o.GetType().Name).Append(')');
        if (!string.IsNullOrEmpty(o.text)) sb.Append(" \"").Append(o.text.Replace("\n", "\\n")).Append('"');
        if (o is GLoader l && !string.IsNullOrEmpty(l.url)) sb.Append(" url=").Append(l.url);
        if (o is GProgressBar p) sb.Append(' ').Append(p.value.ToString(Inv)).Append('/').Append(p.max.ToString(Inv));
        if (o is GButton b && b.selected) sb.Append(" selected");
        if (o.grayed) sb.Append(" grayed");
        if (!o.touchable) sb.Append(" untouchable");
        if (o is GComponent c)
        {
            foreach (var ct in c.Controllers) sb.Append(" [").Append(ct.name).Append('=').Append(ct.selectedPage).Append('/').Append(ct.pageCount).Append(']');
            sb.Append('\n');
            for (int i = 0; i < c.numChildren; i++)
            {
                var ch = c.GetChildAt(i);
                if (ch.visible && (ch.group == null || ch.group.shown)) Print(sb, ch, depth + 1, c is GList ? "#" + i + " " : "");
            }
        }
        else sb.Append('\n');
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1) { Console.Error.WriteLine("usage: Player <saveFolder>  (commands on standard input)"); return 1; }
        var shell = new PlayerShell();
        shell.Boot(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(shell.Exec(line));
        }
        return 0;
    }
}
