/*
 * Shared helper that holds an array of cat image file names and turns millisecond durations into
 * hours and minutes.
 */
namespace Cat.UI.models.tools
{
    internal class DataTools
    {
        private static DataTools _staticCurrent;
        public string[] list_img;//猫猫图片路径

        public int init_count = 0;//初始化猫猫图片路径计数


        #region 单例

        public static DataTools CurrentManager
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new DataTools());
            }
        }

        /// <summary>
        /// Fills slots 0 to 3 through the pre-increment in MakeID, leaving init_count at 3 and
        /// slots 4 to 29 null.
        /// </summary>
        public DataTools()
        {
            list_img =new string[30];
            init_count = 0;
            list_img[init_count] = "maomao1.jpg";
            list_img[MakeID()] = "maomao2.jpg";
            list_img[MakeID()] = "maomao3.jpg";
            list_img[MakeID()] = "maomao4.jpg";
        }

        /// <summary>
        /// Returns the next index, so the next call gives 4. Any index above 29 throws when used on
        /// list_img.
        /// </summary>
        public int MakeID()
        {
            return ++init_count;
        }
        #endregion

        public string GetHHAndSecond(long time)
        {
            // Integer division truncates to whole minutes and drops leftover seconds. For example,
            // 3,900,000 ms is 65 minutes, which gives 1:05 with the minutes padded to two digits.
            time = time / 1000 / 60;//分钟数
            string str_time;
            if (time % 60 < 10)
            {
                str_time = string.Format("{0}:0{1}", time / 60, time % 60);
            }
            else
            {
                str_time = string.Format("{0}:{1}", time / 60, time % 60);
            }

            return str_time;

        }
    }
}
