// The start: `dotnet run --project player [prefs-file]` starts the game and reads lines from standard input.
using System;

class Program
{
    static void Main(string[] args)
    {
        var host = new Host();
        Print(host.Start(args.Length > 0 ? args[0] : "PlayerPrefs.json"));
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            Print(host.Run(line));
        }
    }

    static void Print(System.Collections.Generic.List<string> lines)
    {
        foreach (string line in lines)
        {
            Console.WriteLine(line);
        }
    }
}
