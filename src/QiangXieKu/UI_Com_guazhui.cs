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
