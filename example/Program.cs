using System;
using UnityEngine;

// The console host: builds the scenes, runs the player loop so that BootGameManager boots the game, then
// runs each typed line, lets the frames run until nothing waits and prints the screen.
Scenes.Build();
Engine.RunUntilIdle();
Host.Print(Console.Out);
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
    Engine.RunUntilIdle();
    Host.Print(Console.Out);
}
PlayerPrefs.Save();
