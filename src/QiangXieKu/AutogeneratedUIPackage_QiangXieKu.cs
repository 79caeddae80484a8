using FairyGUI;
using FairyGUI.Utils;

namespace QiangXieKu
{
	public class UI_Com_guazhui : GComponent
	{
		public const string URL = "ui://4kdmt77ovqsi5e";

		public GImage m_select;
		public GGroup m_lock;
		public GLoader m_guazhui;

		public static UI_Com_guazhui CreateInstance()
		{
			// The direct cast throws if the created object is not this class.
			return (UI_Com_guazhui)UIPackage.CreateObject("枪械库","Com_guazhui");
		}

		public UI_Com_guazhui()
		{
		}

		override public void ConstructFromXML(XML xml)
		{
			// This must run before the bindings below, because it builds the children that
			// GetChildAt reads.
			base.ConstructFromXML(xml);

			// Children are bound by position in the package layout, not by name. If a child is
			// added or reordered there, these casts throw InvalidCastException or bind the wrong
			// element.
			m_select = (GImage)GetChildAt(1);
			m_lock = (GGroup)GetChildAt(4);
			m_guazhui = (GLoader)GetChildAt(5);
		}

		override public void Dispose()
		{
			// Observers are removed before base.Dispose so no notification reaches this component
			// while it is being torn down.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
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

			// These are bound by position as in UI_Com_guazhui. The three rows differ only in
			// their progress bar type.
			m_bar = (UI_ProgressBar_hong)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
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
namespace QiangXieKu
{
	public class UI_Com_miaoshu_3 : GLabel
	{
		public const string URL = "ui://4kdmt77oz1033p";

		public UI_ProgressBar_lv m_bar;
		public GLoader m_icon;

		public static UI_Com_miaoshu_3 CreateInstance()
		{
			return (UI_Com_miaoshu_3)UIPackage.CreateObject("枪械库","Com_miaoshu_3");
		}

		public UI_Com_miaoshu_3()
		{
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bar = (UI_ProgressBar_lv)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(1);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace QiangXieKu
{
	public class UI_ProgressBar2 : GProgressBar
	{
		public const string URL = "ui://4kdmt77owmrb19";

		public GImage m_bar;
		public GTextField m_title;

		public static UI_ProgressBar2 CreateInstance()
		{
			return (UI_ProgressBar2)UIPackage.CreateObject("枪械库","ProgressBar2");
		}

		public UI_ProgressBar2()
		{
		}

		override public void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bar = (GImage)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
