using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Plays the game as a user would: the Player in a fresh process with a fresh save folder,
/// commands typed on its standard input; returns what it printed.
/// </summary>
public static class PlayerRun
{
    public const string Create = "LayerUI/sceneLayer/LoadingWindow/createPanel/";
    public const string Main = "LayerUI/sceneLayer/GameUI/";
    public const string Ui = "LayerUI/uiLayer/";

    /// <summary>Commands that make a new character named Hero and open the main screen.</summary>
    public static readonly string[] NewGame = { "type " + Create + "txtName Hero", "click " + Create + "btnCreate", "wait 1" };

    /// <summary>A new game, then the commands (strings or arrays of them).</summary>
    public static string[] G(params object[] c) => NewGame.Concat(c.SelectMany(x => x as string[] ?? new[] { (string)x })).ToArray();

    /// <summary>Plays a new game then the commands; returns the output cut at each "show".</summary>
    public static string[] Shows(params object[] c) => Play(G(c)).Split("> show");

    /// <summary>SystemWindow rows clicked (0 gold 100, 1 coin 1000, 2 food 2000, 3 wood 1000, 4 iron 1000, 5 exploit 100,
    /// 6 token 50, 7 Iron Sword, 11 Ruby, 12 Sapphire), then closed.</summary>
    public static string[] Gm(params int[] rows) => rows.Select(r => "click " + Ui + "SystemWindow/itemList/" + r)
        .Prepend("click " + Main + "systemBar/btnSystem").Append("click " + Ui + "SystemWindow/btnClose").ToArray();

    /// <summary>A toast's (or alert's) text as show prints it.</summary>
    public static string Toast(string text) => "txtInfo (GTextField) \"" + text + "\"";

    public static string NewSave() => Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public static string Play(params string[] commands) => Play(NewSave(), commands);

    public static string Play(string save, params string[] commands)
    {
        var psi = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
        };
        psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
        psi.ArgumentList.Add(save);
        using var p = Process.Start(psi);
        Task<string> output = p.StandardOutput.ReadToEndAsync();
        Task<string> log = p.StandardError.ReadToEndAsync();
        foreach (string c in commands) p.StandardInput.WriteLine(c);
        p.StandardInput.Close();
        if (!p.WaitForExit(300000)) p.Kill();
        return output.Result;
    }
}
