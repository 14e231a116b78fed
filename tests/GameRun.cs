using System.Diagnostics;
using System.Globalization;
using UnityEngine;

/// <summary>Runs the start, the example program, on typed commands, with a data folder of its own.</summary>
class GameRun
{
    readonly string data = Directory.CreateTempSubdirectory("game").FullName;

    /// <summary>Points this process at the run's data folder, so a test can write saves first.</summary>
    public GameRun() => Application.persistentDataPath = Path.Combine(data, "Program");

    public string Output { get; private set; }

    /// <summary>What each show printed, in order.</summary>
    public string[] Shows => Output.Split("Screen: ").Skip(1).ToArray();

    /// <summary>How many times the output holds text.</summary>
    public int Count(string text) => Output.Split(text).Length - 1;

    /// <summary>The scenes loaded, in order.</summary>
    public string[] Loads => Output.Split('\n').Where(l => l.StartsWith("== ")).Select(l => l[3..]).ToArray();

    public GameRun Play(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["XDG_DATA_HOME"] = data;
        using Process game = Process.Start(start);
        game.StandardInput.Write(string.Join("\n", commands) + "\n");
        game.StandardInput.Close();
        Output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return this;
    }

    /// <summary>Writes a save slot's record and name, as earlier play would have left them.</summary>
    public GameRun Save(int slot, SaveObject record, string name = "")
    {
        SaveManager.ChangeSaveFileName(name, slot);
        SaveManager.ChooseActiveSave(slot);
        SaveManager.Save(record);
        return this;
    }

    public static SaveObject Record(int slot)
    {
        SaveManager.ChooseActiveSave(slot);
        return SaveManager.Load();
    }

    /// <summary>The skybox's rotation in a show.</summary>
    public static float SkyboxRotation(string show) =>
        float.Parse(show.Split("rotation ").Last().Split('\n')[0], CultureInfo.InvariantCulture);
}
