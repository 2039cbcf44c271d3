/*
 * Builds the scene for the given or default server URL, then prints Scene.Play's output for each
 * input line.
 */
using System;

public static class Program {
	public static void Main(string[] args) {
		Scene.Build(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/");
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Console.Write(Scene.Play(line));
			} catch (Exception e) {
				Console.WriteLine(line + ": " + e.Message);
			}
		}
	}
}
