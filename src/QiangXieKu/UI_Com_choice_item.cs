/*
 * Creates the Com_choice_item cell of package 枪械库, binding a loader, an image, a group and another
 * image by child index, and clears its NotificationCenter entries on disposal.
 */
using FairyGUI;

namespace QiangXieKu
{
    public class UI_Com_choice_item : GComponent
    {
        public const string URL = "ui://4kdmt77owmrbe";

        public GLoader m_icon;
        public GImage m_selected;
        public GGroup m_lock;
        public GImage m_bulb;
        public static UI_Com_choice_item CreateInstance()
        {
            return (UI_Com_choice_item)UIPackage.CreateObject("枪械库", "Com_choice_item");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 2 and 3 are unbound. Moving the lock group or the bulb image changes which
            // object these casts receive.
            m_icon = (GLoader)GetChildAt(0);
            m_selected = (GImage)GetChildAt(1);
            // A GGroup is itself an entry in FairyGUI's child list, which is why it takes an index
            // like the images.
            m_lock = (GGroup)GetChildAt(4);
            m_bulb = (GImage)GetChildAt(5);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
    }
}
