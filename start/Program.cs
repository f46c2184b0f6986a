// Runs the build list from scene 0 on commands read from standard input (see README.md).
using System;
using UnityEngine;

Scenes.Register();
Engine.Echo = true;
Application.LoadLevel(0);
Engine.Frame();

for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine("> " + line);
    string output = Commands.Run(line);
    if (output == null)
        break;
    if (output.Length > 0)
        Console.WriteLine(output);
}
