/*
 * Builds a label from the 枪械库 package that holds a UI_ProgressBar_zi bar and a GLoader icon. It
 * caches both children once the XML is read, and leaves NotificationCenter before disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_Com_miaoshu_2 : GLabel
	{
		public const string URL = "ui://4kdmt77owmrbl";

		public UI_ProgressBar_zi m_bar;
		public GLoader m_icon;

		public static UI_Com_miaoshu_2 CreateInstance()
		{
			return (UI_Com_miaoshu_2)UIPackage.CreateObject("枪械库","Com_miaoshu_2");
		}

		public UI_Com_miaoshu_2()
		{
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// These casts depend on child order in the package, and a reordered child throws
			// InvalidCastException.
			m_bar = (UI_ProgressBar_zi)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
