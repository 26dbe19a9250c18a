namespace Game.Players
{
    /// <summary>A guest definition of the game data: its name, level, slot, gear and bonuses.</summary>
    internal class PlayerInfo
    {
        public string Name;
        public int Level;
        public int Slot;
        public int HeadItemId;
        public int WeaponItemId;
        public int ArmorItemId;
        public int FlightPower;
        public int Coins;
        public int Tokens;
        public string Note;
    }
}
