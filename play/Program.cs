// The start: does what the Unity player does. Registers the scenes, loads the first one and
// runs frames, taking typed commands from standard input (see README).
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string data = null, resources = null;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--data") data = args[++i];
			else if (args[i] == "--resources") resources = args[++i];
		}
		Player.Boot(data, resources);
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			try { Player.Command(line); }
			catch (Exception e) { Console.WriteLine("error: " + e); }
		}
		return 0;
	}
}
