using System;
using UnityEngine;

/// <summary>
/// Plays Unity's part for one scene: builds it, then plays it on the commands typed on standard input
/// until the input ends or the game quits.
/// </summary>
static class Program
{
    const string Commands = "commands: wait S, click X Y, key NAME, hold NAME, release NAME, mouse X Y, screen, look NAME";

    static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "";
        if (scene == "menu") Scenes.Menu();
        else if (scene == "level") Scenes.Level();
        else if (scene == "ads") Scenes.Ads();
        else
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- menu|level|ads");
            return 2;
        }
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (word.Length == 0 ? "" : word[0])
                {
                    case "": break;
                    case "wait": Engine.Run(float.Parse(word[1]), true); break;
                    case "click": Engine.Click(float.Parse(word[1]), float.Parse(word[2])); Engine.Frame(); break;
                    case "key": Engine.Press(Enum.Parse<KeyCode>(word[1])); Engine.Frame(); break;
                    case "hold": Engine.Hold(word[1], true); break;
                    case "release": Engine.Hold(word[1], false); break;
                    case "mouse": Engine.Mouse(float.Parse(word[1]), float.Parse(word[2])); break;
                    case "screen": foreach (string drawn in Engine.drawn) Console.WriteLine(drawn); break;
                    case "look":
                        GameObject found = Engine.Look(string.Join(" ", word, 1, word.Length - 1));
                        Console.WriteLine((object)found == null ? "not in the scene" : found.name + " at " + found.transform.position + (found.activeSelf ? ", active" : ", inactive"));
                        break;
                    default: Console.WriteLine(Commands); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine(Commands);
            }
        }
        return 0;
    }
}
