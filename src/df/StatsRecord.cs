/*
 * Plain mutable record: an integer Id and Kind, a Title string, and eight public integer fields
 * from Tier to Points.
 */
using net.zaltaro.game.logic.msg;

namespace df
{
internal class StatsRecord
{
	public int Id;
	public int Kind;
	public string Title;
	public int Tier;
	public int Score;
	public int Level;
	public int Wins;
	public int Losses;
	public int Draws;
	public int Streak;
	public int Points;
}
}
