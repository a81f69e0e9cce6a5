namespace GameDataEditor
{
    /// <summary>
    /// The UserData schema of gde_data.
    /// </summary>
    public class GDEUserDataData
    {
        public string Key;
        public int nowlevel;
        public int money;
        public int gold;
    }
}
