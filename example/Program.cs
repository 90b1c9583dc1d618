// The start: registers the scenes and runs an input script, a file or '-' for standard input.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCRIPT   (SCRIPT a file, or - for standard input)");
			return 2;
		}
		Scenes.Register();
		using TextReader script = args[0] == "-" ? Console.In : File.OpenText(args[0]);
		Host.Run(script, Console.Out);
		return 0;
	}
}
