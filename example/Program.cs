using System;

// Starts the game at its Loading scene and reads the host's commands, one a line, until quit.
var host = new Host (Console.Out);
for (string line; (line = Console.ReadLine ()) != null && host.Run (line);) {
}
