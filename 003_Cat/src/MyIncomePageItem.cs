/// <summary>
/// Holds one income record: nickname, cat name, profit amount and time.
/// </summary>
public class MyIncomePageItem
{
    public string NickName { get; set; }

    public string CatName { get; set; }

    public double Profit { get; set; }

    public string Time { get; set; }
}
