public class Highscore {
	public string username;
	public int score;
} // class Highscore
