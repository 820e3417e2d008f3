using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's part: loads the scenes, runs the frames, reads typed commands, prints the screen.
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        SceneManager.LoadScene(0);
        Console.WriteLine(Commands.Render());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try { Commands.Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
            Console.WriteLine(Commands.Render());
        }
    }
}
