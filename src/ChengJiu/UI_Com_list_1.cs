/*
 * Binds an achievement row's children and fills them from one AchievementInfoPO. FairyGUI calls
 * ConstructFromXML while it builds the row, and that call caches each named child, so Init works
 * only after it. Init reads the tier, count and award through AchievementUtils and can be called
 * again on the same row to redraw it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChengJiu
{
    public partial class UI_Com_list_1 : GComponent
    {
        public GTextField m_titile;
        public GTextField m_num;
        public GProgressBar m_pro_bar;
        public GLoader m_icon;
        public GTextField m_gold_num;
        public GButton m_btn_wdc;
        public GButton m_btn_ylq;
        public GButton m_btn_lq;

        public const string URL = "ui://glp9267tsfek19";

        public static UI_Com_list_1 CreateInstance()
        {
            return (UI_Com_list_1)UIPackage.CreateObject("ChengJiu", "Com_list_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_titile = (GTextField)GetChild("titile");
            m_num = (GTextField)GetChild("num");
            m_pro_bar = (GProgressBar)GetChild("pro_bar");
            m_icon = (GLoader)GetChild("icon");
            m_gold_num = (GTextField)GetChild("gold_num");
            m_btn_wdc = (GButton)GetChild("btn_wdc");
            m_btn_ylq = (GButton)GetChild("btn_ylq");
            m_btn_lq = (GButton)GetChild("btn_lq");
        }

        /// <summary>
        /// One achievement row: its text, the count against the tier to take next, that tier's
        /// award, and the button that takes it (not reached, take, or every tier taken).
        /// </summary>
        public void Init(AchievementInfoPO info)
        {
            data = info;
            m_titile.text = info.des;

            // Example: nums [10, 50, 100] with step 1 gives target 50; a step of 3 or more counts
            // as every tier taken and shows the last value, 100.
            int step = AchievementUtils.GetStep(info.id);
            bool allTaken = step >= info.nums.Count;
            int target = info.nums[allTaken ? info.nums.Count - 1 : step];
            int times = AchievementUtils.GetTimes(info.id);
            m_num.text = times + "/" + target;
            m_pro_bar.max = target;
            // The bar is capped at the target, so 70 against 50 shows a full bar while the text
            // still reads 70/50.
            m_pro_bar.value = Mathf.Min(times, target);

            bool canAward = AchievementUtils.CanAward(info);
            m_btn_lq.visible = canAward;
            m_btn_wdc.visible = !canAward && !allTaken;
            m_btn_ylq.visible = allTaken;

            m_icon.visible = !allTaken;
            m_gold_num.visible = !allTaken;
            if (!allTaken)
            {
                PropData drop = AchievementUtils.GetDrop(info);
                m_icon.url = UIPackage.GetItemURL("AllGlobal", drop._icon);
                m_gold_num.text = "x" + drop._num;
            }

            // Set replaces any earlier click handler, so calling Init again on a reused row does
            // not stack handlers from older rows.
            m_btn_lq.onClick.Set(() =>
            {
                UIUtils.Feedback_ButtonPressDown();
                AchievementUtils.TakeAward(info);
            });
        }
    }
}
