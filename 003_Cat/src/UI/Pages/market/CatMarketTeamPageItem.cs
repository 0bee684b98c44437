/*
 * A plain row item with string fields for a left and a right cat entry, a visibility flag for the
 * right side, and a further set of typed fields that start with fixed defaults. It implements no
 * change notification, so later edits to a row are not announced by this class.
 */
namespace Cat.UI.Pages.market
{
    public class CatMarketTeamPageItem
    {
        /* 我的猫(Left)
         */
        public string LeftCatImage { get; set; }
        public string LeftCatNickName { get; set; }
        public string LeftCatLevel { get; set; }
        public string LeftCatPrice { get; set; }
        public string LeftCatAdoptionTime { get; set; }
        public string LeftCatRequiredIntegral{ get; set; }
        public string LeftCatContractRevenue{ get; set; }
        public string LeftCatWIA{ get; set; }
        public string LeftConButtonImage { get; set; }
        /* 他的猫(right)
         */
        public string RightCatImage { get; set; }
        public string RightCatNickName { get; set; }
        public string RightCatLevel { get; set; }
        public string RightCatPrice { get; set; }
        public string RightCatAdoptionTime { get; set; }
        public string RightCatRequiredIntegral { get; set; }
        public string RightCatContractRevenue { get; set; }
        public string RightCatWIA { get; set; }
        public string RightConButtonImage { get; set; }
        /// <summary>
        /// This defaults to true, so each new item shows its right side unless the flag is cleared.
        /// </summary>
        public bool RightIsVisible { get; set; } = true;
        public string icon { get; set; } = "bg_maoM.png";
        public string nickName { get; set; } = "小新";
        public string levelName { get; set; } = "卓越";
        /// <summary>
        /// minMoney and maxMoney default to 900 and 2500, and nothing here keeps min at or below
        /// max.
        /// </summary>
        public int minMoney { get; set; } = 900;
        public int maxMoney { get; set; } = 2500;
        public string buyTime { get; set; } = "14:00-15:00";
        public int reservationCost { get; set; } = 10;
        public int robExpenditure { get; set; } = 20;
        public int growthTakesTime { get; set; } = 5;
        /// <summary>
        /// growthIncome and mWIA are floats, unlike the integer fields above, and default to 12.5
        /// and 1.2.
        /// </summary>
        public float growthIncome { get; set; } = 12.5f;
        public float mWIA { get; set; } = 1.2f;
    }
}
