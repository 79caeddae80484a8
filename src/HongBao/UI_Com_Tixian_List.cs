/*
 * Binds a list at position 1 and a UI_Com_Tixian_Cond at position 2. The Cond's own fields are
 * bound by its ConstructFromXML when it is built as that class.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace HongBao
{
	public class UI_Com_Tixian_List : GComponent
	{
		public const string URL = "ui://4e681sndx8c1b";
		public GList m_list;
		public UI_Com_Tixian_Cond m_cond;

		public static UI_Com_Tixian_List CreateInstance()
		{
			return (UI_Com_Tixian_List)UIPackage.CreateObject("红包", "Com_Tixian_List");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_list = (GList)GetChildAt(1);
			m_cond = (UI_Com_Tixian_Cond)GetChildAt(2);
		}
	}
}
