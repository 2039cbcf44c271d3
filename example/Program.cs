using System;

public static class Program {
	public static void Main(string[] args) {
		Scene.Build(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/");
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Scene.Play(line));
	}
}
