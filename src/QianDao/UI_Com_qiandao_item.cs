/*
 * Wraps a component and exposes seven parts by position: three images, two loaders and two text
 * fields. They are bound once FairyGUI has built the component from XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QianDao
{
	public class UI_Com_qiandao_item : GComponent
	{
		public const string URL = "ui://4cce81atwmrbw";

		public GImage m_img_other_data;
		public GImage m_img_cur_data;
		public GLoader m_icon_gun;
		public GLoader m_icon;
		public GTextField m_gold_num;
		public GImage m_img_get;
		public GTextField m_titile;
		public static UI_Com_qiandao_item CreateInstance()
		{
			return (UI_Com_qiandao_item)UIPackage.CreateObject("签到","Com_qiandao_item");
		}

		public UI_Com_qiandao_item()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// All seven children are bound by positions 0 to 6. Inserting or reordering children
			// in the editor shifts every index after the change and breaks these casts.
			m_img_other_data = (GImage)GetChildAt(0);
			m_img_cur_data = (GImage)GetChildAt(1);
			m_icon_gun = (GLoader)GetChildAt(2);
			m_icon = (GLoader)GetChildAt(3);
			m_gold_num = (GTextField)GetChildAt(4);
			m_img_get = (GImage)GetChildAt(5);
			m_titile = (GTextField)GetChildAt(6);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
