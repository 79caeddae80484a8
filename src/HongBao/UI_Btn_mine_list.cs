/*
 * Shows one withdrawal option whose remaining count lives in the shared map
 * TeldanexRedPacketManager.Instance.User.clockin.txjson, keyed by the option's id as a string.
 * SetItem must come first, because Po stays null until then. SetItem writes the money into both
 * text fields and calls RefreshUI, which reads the count, shows it and locks the button at zero or
 * below. SubNum decrements the shared count but changes no text, so RefreshUI has to follow it.
 */
namespace HongBao
{
    using System;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_Btn_mine_list : GButton
    {
        private TeldanexRedPacketManager.WithdrawListRespose _po;
        public const string URL = "ui://4e681sndui5k4w";
        public Controller c_button;
        public Controller c_select;
        public GImage m_icon;
        public GTextField m_Text_2;
        public GTextField m_Text_1;
        public GTextField m_Text_qian;
        public GGroup m_shengyucishu;
        /// <summary>
        /// Keeps its old value when RefreshUI skips the lookup; it starts at 0, which shows 明日再来
        /// and locks the button.
        /// </summary>
        private int getNum;
        public int index;
        public bool isLock;

        public static UI_Btn_mine_list CreateInstance()
        {
            return (UI_Btn_mine_list) UIPackage.CreateObject("红包", "Btn_mine_list");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children are bound by position, so indexes 2 and 4 stay unbound, and reordering
            // children in the editor breaks these casts.
            this.c_button = base.GetControllerAt(0);
            this.c_select = base.GetControllerAt(1);
            this.m_icon = (GImage) base.GetChildAt(0);
            this.m_Text_2 = (GTextField) base.GetChildAt(1);
            this.m_Text_1 = (GTextField) base.GetChildAt(3);
            this.m_Text_qian = (GTextField) base.GetChildAt(5);
            this.m_shengyucishu = (GGroup) base.GetChildAt(6);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }

        public void Lock()
        {
            this.isLock = true;
            this.c_select.SetSelectedIndex(0);
            base.touchable = false;
            base.grayed = true;
        }

        public void RefreshUI()
        {
            if (TeldanexRedPacketManager.Instance != null && (TeldanexRedPacketManager.Instance.User != null) && (TeldanexRedPacketManager.Instance.User.clockin.txjson != null))
            {
                // A missing key sets getNum to 0, which then locks the button.
                TeldanexRedPacketManager.Instance.User.clockin.txjson.TryGetValue(this.Po.id.ToString(), out this.getNum);
            }
            this.m_Text_qian.text = "今日剩余" + this.getNum + "次";
            // E.g. a count of 3 shows 今日剩余3次, while 0 or a negative count replaces that text and
            // locks; nothing in this class unlocks the button again.
            if (this.getNum <= 0)
            {
                this.m_Text_qian.text = "明日再来";
                this.Lock();
            }
        }

        public void Select()
        {
            this.c_select.SetSelectedIndex(1);
        }

        public void SetItem(TeldanexRedPacketManager.WithdrawListRespose po, int index)
        {
            this.index = index;
            this._po = po;
            // int.Parse throws on a non-numeric or out-of-range money string.
            int money = int.Parse(po.money);
            // E.g. 15000 gives 1.5 and shows "1.5元"; 20000 is an exact multiple of 10000
            // and shows "2元".
            double yuan = money / 10000f;
            if ((money % 10000) != 0)
            {
                this.m_Text_1.text = yuan.ToString("0.0") + "元";
            }
            else
            {
                this.m_Text_1.text = yuan.ToString("0") + "元";
            }
            this.m_Text_2.text = this.m_Text_1.text;
            this.UnSelect();
            this.RefreshUI();
        }

        public void SubNum()
        {
            if (TeldanexRedPacketManager.Instance.User.clockin.txjson.ContainsKey(this.Po.id.ToString()))
            {
                // Decrements even from 0, so the count can go negative, and RefreshUI treats that
                // as locked too.
                TeldanexRedPacketManager.Instance.User.clockin.txjson[this.Po.id.ToString()]--;
                this.getNum = TeldanexRedPacketManager.Instance.User.clockin.txjson[this.Po.id.ToString()];
            }
        }

        public void UnSelect()
        {
            this.c_select.SetSelectedIndex(0);
        }

        public TeldanexRedPacketManager.WithdrawListRespose Po
        {
            get
            {
                return this._po;
            }
        }
    }
}
