using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_Com_miaoshu_1 : GLabel
	{
		public const string URL = "ui://4kdmt77oz1033o";

		public UI_ProgressBar_hong m_bar;
		public GLoader m_icon;

		public static UI_Com_miaoshu_1 CreateInstance()
		{
			return (UI_Com_miaoshu_1)UIPackage.CreateObject("枪械库","Com_miaoshu_1");
		}

		public UI_Com_miaoshu_1()
		{
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are fetched by index, so the bar must stay the first child and the loader
			// the second in the package layout, or these casts throw.
			m_bar = (UI_ProgressBar_hong)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
		}

		override public void Dispose()
		{
			// Drops any notification registrations held for this label before the base dispose
			// tears it down.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
