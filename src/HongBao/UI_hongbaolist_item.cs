/*
 * Shows one red-packet withdrawal option in a list. SetItem stores the option in Po and shows its
 * tag title, with a background only when the title is non-empty. It formats money as hundredths,
 * picks a loader image from tagtype, and then locks or resets the item from isFinish. Because
 * SetItem rewrites the text, badge, loader visibility and lock state on each call, one item can be
 * reused for different options. Select and UnSelect only switch c_select between index 1 and 0.
 */
namespace HongBao
{
    using System;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_hongbaolist_item : GButton
    {
        private TeldanexRedPacketManager.WithdrawListRespose _po;
        public const string URL = "ui://4e681sndqmgix";
        public Controller c_select;
        public GImage m_select;
        public GImage m_bg_te;
        public GTextField m_task;
        public GLoader m_loader;
        public GTextField m_se;
        public bool isLock;

        public static UI_hongbaolist_item CreateInstance()
        {
            return (UI_hongbaolist_item) UIPackage.CreateObject("红包", "hongbaolist_item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children are bound by position, so index 0 stays unbound, and reordering children in
            // the editor breaks these casts.
            this.c_select = base.GetControllerAt(0);
            this.m_select = (GImage) base.GetChildAt(1);
            this.m_bg_te = (GImage) base.GetChildAt(2);
            this.m_task = (GTextField) base.GetChildAt(3);
            this.m_loader = (GLoader) base.GetChildAt(4);
            this.m_se = (GTextField) base.GetChildAt(5);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }

        public void Lock()
        {
            this.isLock = true;
            // Index 0 is also the unselected state used by UnSelect, and touchable false stops
            // clicks.
            this.c_select.SetSelectedIndex(0);
            base.touchable = false;
            base.grayed = true;
        }

        public void Select()
        {
            this.c_select.SetSelectedIndex(1);
        }

        public void SetItem(TeldanexRedPacketManager.WithdrawListRespose po)
        {
            this._po = po;
            // tagtitle must not be null, since Equals is called on it.
            if (po.tagtitle.Equals(""))
            {
                this.m_task.text = "";
                this.m_bg_te.visible = false;
            }
            else
            {
                this.m_task.text = po.tagtitle;
                this.m_bg_te.visible = true;
            }
            // money is read as hundredths: 150 gives 1.5, and since 150 % 100 is 50 it shows 1.50,
            // while 300 shows 3. int.Parse throws on non-numeric text.
            int money = int.Parse(po.money);
            double yuan = money / 100f;
            if ((money % 100) != 0)
            {
                this.m_se.text = yuan.ToString("0.00");
            }
            else
            {
                this.m_se.text = yuan.ToString("0");
            }
            // Hidden first, so any tagtype other than 1, 3 or 4 leaves the loader hidden, even on
            // a reused item.
            this.m_loader.visible = false;
            if (po.tagtype == 1)
            {
                this.m_loader.visible = true;
                this.m_loader.url = UIPackage.GetItemURL("红包", "img_hongbao3_i2");
            }
            else if (po.tagtype == 4)
            {
                this.m_loader.visible = true;
                this.m_loader.url = UIPackage.GetItemURL("红包", "img_hongbao3_i3");
            }
            else if (po.tagtype == 3)
            {
                // Type 3 only shows the loader and keeps whatever url it already holds, from the
                // layout or from an earlier SetItem.
                this.m_loader.visible = true;
            }
            // Finished items are locked; others are unlocked (a reused item may have been locked) and
            // unselected.
            if (po.isFinish)
            {
                this.Lock();
            }
            else
            {
                this.isLock = false;
                base.touchable = true;
                base.grayed = false;
                this.UnSelect();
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
