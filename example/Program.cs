// The start: loads MainMenu, then hands each typed line to the game until its input ends or it quits.
using System;

Game game = new Game();
string line;
while (!game.quit && (line = Console.ReadLine()) != null)
	game.Handle(line);
