/// <summary>
/// Fills indices 1 to 10 of an 11-slot array. Index 0 stays null, so index with values from 1 to
/// 10.
/// </summary>
public static class StringTable
{
    public static string[] Fanti = new string[11];
    static StringTable()
    {
        Fanti[1] = "壹";
        Fanti[2] = "贰";
        Fanti[3] = "叁";
        Fanti[4] = "肆";
        Fanti[5] = "伍";
        Fanti[6] = "陆";
        Fanti[7] = "柒";
        Fanti[8] = "捌";
        Fanti[9] = "玖";
        Fanti[10] = "拾";
    }
}
