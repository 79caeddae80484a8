/*
 * Binds a panel's close button, two action buttons, a text input, a UI_Btn_gm button, a user id
 * text field and two UI_Btn_xz_2 buttons. ConstructFromXML lets the base class build the children
 * and then casts them by index. Children 0 to 2, 9 and 11 have no field, and a changed layout
 * order breaks the casts. Dispose unregisters the observer before releasing.
 */
namespace ZhuJieMian
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_SetCom : GComponent
	{
		public const string URL = "ui://4vlrwrmqui5k5d";

        public AllGlobal.UI_Btn_close m_btn_close;
        public AllGlobal.UI_Btn_Huang_6 m_btn_private;
        public AllGlobal.UI_Btn_Huang_6 m_btn_user;
        public GTextInput m_input;
        public UI_Btn_gm m_btn_gm;
        public GTextField m_user_id;
        public AllGlobal.UI_Btn_xz_2 m_btn_select;
        public AllGlobal.UI_Btn_xz_2 m_btn_select_v;

        public static UI_SetCom CreateInstance()
        {
            return (UI_SetCom)UIPackage.CreateObject("主界面", "SetCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_btn_close = (AllGlobal.UI_Btn_close)GetChildAt(3);
            m_btn_private = (AllGlobal.UI_Btn_Huang_6)GetChildAt(4);
            m_btn_user = (AllGlobal.UI_Btn_Huang_6)GetChildAt(5);
            m_input = (GTextInput)GetChildAt(6);
            m_btn_gm = (UI_Btn_gm)GetChildAt(7);
            m_user_id = (GTextField)GetChildAt(8);
            m_btn_select = (AllGlobal.UI_Btn_xz_2)GetChildAt(10);
            m_btn_select_v = (AllGlobal.UI_Btn_xz_2)GetChildAt(12);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
	}
}
