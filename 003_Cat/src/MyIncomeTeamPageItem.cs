/// <summary>
/// Holds one team member's nickname, authentication text and add time.
/// </summary>
public class MyIncomeTeamPageItem
{
    public string NickName { get; set; }

    public string Authentication { get; set; }

    public string AddTime { get; set; }
}
