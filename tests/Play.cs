using Host;
using UnityEngine;

/// <summary>The game as the start runs it, from a fresh save: commands typed as on standard input.</summary>
public static class Play
{
    public static string Start(int simType = 0)
    {
        string save = Fresh.Start();
        Player.Start(save, simType, 1);
        Engine.Log = System.IO.TextWriter.Null;
        return save;
    }

    /// <summary>Runs the command lines; answers what they print.</summary>
    public static string Do(params string[] lines)
    {
        string output = "";
        foreach (string line in lines)
        {
            output += Player.Do(line);
            if (Engine.Errors.Count > 0) throw new System.Exception(line + ": a script threw", Engine.Errors[0]);
        }
        return output;
    }

    /// <summary>The text of the active label at that path end (e.g. "bounty/Label").</summary>
    public static string Label(string path) { return Player.Active(path).GetComponent<UILabel>().text; }

    /// <summary>From the splash to the home page, then to the configure screen and into a race past the first-race help.</summary>
    public static void ToRace()
    {
        Do("wait 4", "click Start_Button", "wait 1", "click Configure_Go_Button", "wait 1", "click GoBtn");
    }
}
