// The console player: starts the game at "splash" and plays the commands read from standard input.
using System;

public static class Program {
	public static void Main() {
		Levels.Register();
		new Player(Console.Out).Run(Console.In);
	}
}
