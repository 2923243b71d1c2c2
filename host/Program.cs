using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: Host [save folder (./save)] [SIM type (0)] [random seed (1)], then one command a
    /// line on standard input (click NAME, wait SECONDS, axis X, touch A B, leave A B, type NAME
    /// TEXT, screen). End of input or the game's Quit ends it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string save = args.Length > 0 ? args[0] : "save";
            int sim = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 0;
            int seed = args.Length > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : 1;
            Player.Start(save, sim, seed);
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Console.Out.Write(Player.Do(line));
                Console.Out.Flush();
            }
            PlayerPrefs.Save();
            return 0;
        }
    }
}
