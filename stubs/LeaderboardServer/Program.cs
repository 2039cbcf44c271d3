// Stand-in for Underside's online high-score server: keeps the posted scores in memory and gives
// them back best first, one "name<TAB>score" line each. Listens where --urls says.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class LeaderboardServer {
	public static WebApplication Create(string[] args) {
		var app = WebApplication.Create(args);
		var scores = new List<(string name, int score)>();
		app.MapGet("/scores", () => {
			lock (scores) return string.Join("\n", scores.Select(s => s.name + "\t" + s.score));
		});
		app.MapPost("/scores", async (HttpRequest request) => {
			var form = await request.ReadFormAsync();
			int score = int.Parse(form["score"]);
			lock (scores) {
				// after the equal scores already there
				int at = scores.FindIndex(s => s.score < score);
				scores.Insert(at < 0 ? scores.Count : at, (form["name"], score));
			}
			return Results.Ok();
		});
		return app;
	}

	public static void Main(string[] args) => Create(args).Run();
}
