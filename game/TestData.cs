/// <summary>
/// Holds a player name, level and experience; ToString formats all three as comma-separated
/// name=value pairs.
/// </summary>
public class TestData
{
    public TestData()
    {}

    public string PlayerName
    {
        get;
        set;
    }

    public int Level
    {
        get;
        set;
    }

    public int Exp
    {
        get;
        set;
    }

    public override string ToString()
    {
        return string.Format("PlayerName={0},Level={1},Exp={2}", PlayerName,
            Level, Exp);
    }
}
