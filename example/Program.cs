// The start: does the host's part for the game's scripts. Options: --platform NAME,
// --screen WIDTHxHEIGHT, --prefs FILE; the player's actions come from standard input, one a line.
using System;
using Example;

string platform = null, screen = null, prefs = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--platform") platform = args[i + 1];
    else if (args[i] == "--screen") screen = args[i + 1];
    else if (args[i] == "--prefs") prefs = args[i + 1];
    else { Console.Error.WriteLine("usage: example [--platform NAME] [--screen WIDTHxHEIGHT] [--prefs FILE]"); return 2; }
}
var game = new Game(platform, screen, prefs);
string line;
while (!game.Over && (line = Console.ReadLine()) != null) game.Do(line);
game.Save();
return 0;
