/// <summary>
/// Leaderboard entry parsed from the cached JSON; the parameterless constructor sets placeholder
/// values, which parsed fields then overwrite.
/// </summary>
public class Player {
	public Player() {
		this.Name = "Name";
		this.ScoreAchieve = 0;
		this.ScoreEndless = 0;
	}
	public Player(string n, int sa, int se) {
		this.Name = n;
		this.ScoreAchieve = sa;
		this.ScoreEndless = se;
	}
	public string Name { get; set; }
	public int ScoreAchieve { get; set; }
	public int ScoreEndless { get; set; }
}
