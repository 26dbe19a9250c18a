namespace App.Net.Model
{
    /// <summary>A pair of values kept in GameState.CupTable: a level and its highest level.</summary>
    internal class PositionData
    {
        public int Level;
        public int MaxLevel;

        public PositionData(int level, int maxLevel)
        {
            Level = level;
            MaxLevel = maxLevel;
        }
    }
}
