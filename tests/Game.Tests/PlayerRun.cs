using System;
using System.Diagnostics;
using System.IO;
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
