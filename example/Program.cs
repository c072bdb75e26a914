using System;

/// <summary>
/// Starts the level named by the first argument (Level1 when none is given) and answers each
/// command line on standard input with one line of state.
/// </summary>
public class Program {
	
	public static void Main(string[] args){
		Level level = new Level(args.Length > 0 ? args[0] : "Level1");
		string line;
		while((line = Console.ReadLine()) != null){
			Console.WriteLine(level.Command(line));
		}
	}
}
