namespace GameDataEditor
{
    /// <summary>
    /// The LevelData schema of gde_data.
    /// </summary>
    public class GDELevelDataData
    {
        public string Key;
    }
}
