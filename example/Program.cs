using System;
using UnityEngine;

// The host's part, which Unity plays in the game: it builds the scene, starts the game and feeds
// it the player's moves from standard input, one a line.
Console.WriteLine(Moves.Help);
Scene.Build();
Host.Run(0.1);
Moves.ShowStack();
string line;
while ((line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    Moves.Run(line);
}
