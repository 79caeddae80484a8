using FairyGUI;

namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_inAchievement
	//------------------------------------------------------------------
	public class UI_Btn_inAchievement : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package. It must stay in step with the
		/// package, because CreateInstance and any extension registered for this address depend on
		/// it.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt604";

		public FairyGUI.Controller c_button;
		public FairyGUI.GImage m_icon;
		public FairyGUI.GImage m_hot;


		/// <summary>
		/// The cast works only if the AllGlobal package is loaded and this class is registered as
		/// the extension for URL. Otherwise the created object is a plain GButton and the cast
		/// throws.
		/// </summary>
		public static UI_Btn_inAchievement CreateInstance()
		{
			return (UI_Btn_inAchievement)UIPackage.CreateObject("AllGlobal","Btn_inAchievement");
		}

	public UI_Btn_inAchievement()
	{
	}

	/// <summary>
	/// Children and controllers are bound by position in the editor's display order, not by name.
	/// Reordering the children in the package without regenerating sends each field to the wrong
	/// child, or makes a cast throw InvalidCastException.
	/// </summary>
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Controller 0 holds the button's visual states.
		c_button = GetControllerAt(0);
		m_icon = (FairyGUI.GImage)GetChildAt(0);
		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		/// <summary>
		/// The observer is removed before base.Dispose, so no notification can reach this object
		/// while it is being torn down. Every class below keeps this same order.
		/// </summary>
		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_inArmoury
	//------------------------------------------------------------------
	public class UI_Btn_inArmoury : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt601e";

		public FairyGUI.Controller c_button;
		public UI_Com_inArmoury m_icon;


		public static UI_Btn_inArmoury CreateInstance()
		{
			return (UI_Btn_inArmoury)UIPackage.CreateObject("AllGlobal","Btn_inArmoury");
		}

	public UI_Btn_inArmoury()
	{
	}

	/// <summary>
	/// Child 0 must be a Com_inArmoury instance, because the typed cast fails for any other kind of
	/// component.
	/// </summary>
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// This child is itself a generated component, so its own ConstructFromXML has already
		// bound m_hot by the time this field is set.
		m_icon = (UI_Com_inArmoury)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_inArmoury_1
	//------------------------------------------------------------------
	public class UI_Btn_inArmoury_1 : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415d";

		public FairyGUI.Controller c_button;
		public UI_Com_inArmoury_1 m_icon;
		public FairyGUI.GGraph m_spine_point;


		public static UI_Btn_inArmoury_1 CreateInstance()
		{
			return (UI_Btn_inArmoury_1)UIPackage.CreateObject("AllGlobal","Btn_inArmoury_1");
		}

	public UI_Btn_inArmoury_1()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		m_icon = (UI_Com_inArmoury_1)GetChildAt(0);
		// Child 1 is a graph that serves as an anchor point for spine content.
		m_spine_point = (FairyGUI.GGraph)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_miian_bottom
	//------------------------------------------------------------------
	public class UI_Btn_miian_bottom : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6019";

		public FairyGUI.Controller c_button;
		public UI_Com_wuqi_an m_icon;
		public FairyGUI.GGraph m_spine_point;


		public static UI_Btn_miian_bottom CreateInstance()
		{
			return (UI_Btn_miian_bottom)UIPackage.CreateObject("AllGlobal","Btn_miian_bottom");
		}

	public UI_Btn_miian_bottom()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Child 0 must be a Com_wuqi_an instance for the cast to succeed.
		m_icon = (UI_Com_wuqi_an)GetChildAt(0);
		m_spine_point = (FairyGUI.GGraph)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_miian_bottom_1
	//------------------------------------------------------------------
	public class UI_Btn_miian_bottom_1 : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415j";

		public FairyGUI.Controller c_button;
		public UI_Com_tixian_an m_icon;
		public FairyGUI.GGraph m_spine_point;


		public static UI_Btn_miian_bottom_1 CreateInstance()
		{
			return (UI_Btn_miian_bottom_1)UIPackage.CreateObject("AllGlobal","Btn_miian_bottom_1");
		}

	public UI_Btn_miian_bottom_1()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Child 0 here is a Com_tixian_an, while Btn_miian_bottom uses Com_wuqi_an. The two
		// buttons share a layout but hold different icon types.
		m_icon = (UI_Com_tixian_an)GetChildAt(0);
		m_spine_point = (FairyGUI.GGraph)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_sign
	//------------------------------------------------------------------
	public class UI_Btn_sign : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjup0vv4d";

		public FairyGUI.Controller c_button;
		public FairyGUI.GImage m_icon;
		public FairyGUI.GImage m_hot;


		public static UI_Btn_sign CreateInstance()
		{
			return (UI_Btn_sign)UIPackage.CreateObject("AllGlobal","Btn_sign");
		}

	public UI_Btn_sign()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Indexes 0 and 1 are the same as in Btn_inAchievement, so both buttons expect the icon
		// first and the hot image second.
		m_icon = (FairyGUI.GImage)GetChildAt(0);
		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_xz
	//------------------------------------------------------------------
	public class UI_Btn_xz : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuyy3o50";

		public FairyGUI.Controller c_type;


		public static UI_Btn_xz CreateInstance()
		{
			return (UI_Btn_xz)UIPackage.CreateObject("AllGlobal","Btn_xz");
		}

	public UI_Btn_xz()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// This button exposes only its controller, and its children are left unbound.
		c_type = GetControllerAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Btn_xz_2
	//------------------------------------------------------------------
	public class UI_Btn_xz_2 : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuz1035o";

		public FairyGUI.Controller c_type;


		public static UI_Btn_xz_2 CreateInstance()
		{
			return (UI_Btn_xz_2)UIPackage.CreateObject("AllGlobal","Btn_xz_2");
		}

	public UI_Btn_xz_2()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_type = GetControllerAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Click
	//------------------------------------------------------------------
	public class UI_Click : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuj5s36c";

		public FairyGUI.Transition t_click;


		public static UI_Click CreateInstance()
		{
			return (UI_Click)UIPackage.CreateObject("AllGlobal","Click");
		}

	public UI_Click()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Transition 0 is the only animation bound here. Callers play it through t_click.
		t_click = GetTransitionAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_icon
	//------------------------------------------------------------------
	public class UI_Com_icon : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqmgi1g";

		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_title;
		public FairyGUI.GLoader m_icon_2;


		public static UI_Com_icon CreateInstance()
		{
			return (UI_Com_icon)UIPackage.CreateObject("AllGlobal","Com_icon");
		}

	public UI_Com_icon()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Both loaders and the title sit at consecutive indexes 0 to 2, so inserting a child ahead
		// of them shifts every binding.
		m_icon = (FairyGUI.GLoader)GetChildAt(0);
		m_title = (FairyGUI.GTextField)GetChildAt(1);
		m_icon_2 = (FairyGUI.GLoader)GetChildAt(2);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_icon_bz
	//------------------------------------------------------------------
	public class UI_Com_icon_bz : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuyy3o54";

		public FairyGUI.GLoader m_icon;
		public FairyGUI.GTextField m_titile_back;
		public FairyGUI.GTextField m_titile;
		public FairyGUI.GImage m_get;
		public FairyGUI.GImage m_getedBg;
		public FairyGUI.GImage m_getedsuccess;
		public FairyGUI.GGroup m_geted;


		public static UI_Com_icon_bz CreateInstance()
		{
			return (UI_Com_icon_bz)UIPackage.CreateObject("AllGlobal","Com_icon_bz");
		}

	public UI_Com_icon_bz()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Binding starts at index 2, which means children 0 and 1 exist but are left unnamed.
		// Removing either of them breaks every index below.
		m_icon = (FairyGUI.GLoader)GetChildAt(2);
		m_titile_back = (FairyGUI.GTextField)GetChildAt(3);
		m_titile = (FairyGUI.GTextField)GetChildAt(4);
		m_get = (FairyGUI.GImage)GetChildAt(5);
		m_getedBg = (FairyGUI.GImage)GetChildAt(6);
		m_getedsuccess = (FairyGUI.GImage)GetChildAt(7);
		// The group is bound last at index 8, after the images it covers.
		m_geted = (FairyGUI.GGroup)GetChildAt(8);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_inArmoury
	//------------------------------------------------------------------
	public class UI_Com_inArmoury : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6014";

		public FairyGUI.GImage m_hot;


		public static UI_Com_inArmoury CreateInstance()
		{
			return (UI_Com_inArmoury)UIPackage.CreateObject("AllGlobal","Com_inArmoury");
		}

	public UI_Com_inArmoury()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Index 0 is left unnamed, and the hot marker is child 1.
		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_inArmoury_1
	//------------------------------------------------------------------
	public class UI_Com_inArmoury_1 : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415e";

		public FairyGUI.GImage m_hot;


		public static UI_Com_inArmoury_1 CreateInstance()
		{
			return (UI_Com_inArmoury_1)UIPackage.CreateObject("AllGlobal","Com_inArmoury_1");
		}

	public UI_Com_inArmoury_1()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		m_hot = (FairyGUI.GImage)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_tixian
	//------------------------------------------------------------------
	public class UI_Com_tixian : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuubrk46";

		public FairyGUI.Controller c_button;
		public FairyGUI.GGraph m_spine_point;
		public FairyGUI.GImage m_bg;
		public FairyGUI.GTextField m_title;
		public UI_Btn_Tixian_1 m_btn_tx;


		public static UI_Com_tixian CreateInstance()
		{
			return (UI_Com_tixian)UIPackage.CreateObject("AllGlobal","Com_tixian");
		}

	public UI_Com_tixian()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// The spine anchor is child 0 and index 1 is skipped, so the background starts at 2.
		m_spine_point = (FairyGUI.GGraph)GetChildAt(0);
		m_bg = (FairyGUI.GImage)GetChildAt(2);
		m_title = (FairyGUI.GTextField)GetChildAt(3);
		// Child 4 must be a Btn_Tixian_1 instance for the cast to succeed.
		m_btn_tx = (UI_Btn_Tixian_1)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_tixian_an
	//------------------------------------------------------------------
	public class UI_Com_tixian_an : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuso415i";

		public FairyGUI.GImage m_hot;
		public UI_Com_wuqi_bottom m_btn_buy;
		public FairyGUI.GTextField m_text_damage;


		public static UI_Com_tixian_an CreateInstance()
		{
			return (UI_Com_tixian_an)UIPackage.CreateObject("AllGlobal","Com_tixian_an");
		}

	public UI_Com_tixian_an()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 and 1 are unnamed. This layout mirrors Com_wuqi_an index for index.
		m_hot = (FairyGUI.GImage)GetChildAt(2);
		m_btn_buy = (UI_Com_wuqi_bottom)GetChildAt(3);
		m_text_damage = (FairyGUI.GTextField)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_wuqi_an
	//------------------------------------------------------------------
	public class UI_Com_wuqi_an : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6013";

		public FairyGUI.GImage m_hot;
		public UI_Com_wuqi_bottom m_btn_buy;
		public FairyGUI.GTextField m_text_damage;


		public static UI_Com_wuqi_an CreateInstance()
		{
			return (UI_Com_wuqi_an)UIPackage.CreateObject("AllGlobal","Com_wuqi_an");
		}

	public UI_Com_wuqi_an()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		m_hot = (FairyGUI.GImage)GetChildAt(2);
		m_btn_buy = (UI_Com_wuqi_bottom)GetChildAt(3);
		m_text_damage = (FairyGUI.GTextField)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Com_wuqi_bottom
	//------------------------------------------------------------------
	public class UI_Com_wuqi_bottom : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqt6016";

		public FairyGUI.Controller c_type;
		public FairyGUI.GTextField m_title;


		public static UI_Com_wuqi_bottom CreateInstance()
		{
			return (UI_Com_wuqi_bottom)UIPackage.CreateObject("AllGlobal","Com_wuqi_bottom");
		}

	public UI_Com_wuqi_bottom()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_type = GetControllerAt(0);
		// The title is child 4, and children 0 to 3 are left unnamed.
		m_title = (FairyGUI.GTextField)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Drone_Uplevel_Com
	//------------------------------------------------------------------
	public class UI_Drone_Uplevel_Com : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjueglr3bk";

		public FairyGUI.Controller c_button;
		public UI_Offline_Btn_Close m_btn_close;
		public FairyGUI.GLoader m_bar;
		public FairyGUI.GGraph m_spine_point;
		public FairyGUI.Transition t_show;


		public static UI_Drone_Uplevel_Com CreateInstance()
		{
			return (UI_Drone_Uplevel_Com)UIPackage.CreateObject("AllGlobal","Drone_Uplevel_Com");
		}

	public UI_Drone_Uplevel_Com()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		// Child 0 is the close component. Its own inner graph is reached through
		// m_btn_close.m_btn_close.
		m_btn_close = (UI_Offline_Btn_Close)GetChildAt(0);
		m_bar = (FairyGUI.GLoader)GetChildAt(3);
		m_spine_point = (FairyGUI.GGraph)GetChildAt(4);
		// Transition 0 is the show animation.
		t_show = GetTransitionAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_GoldBarCom
	//------------------------------------------------------------------
	public class UI_GoldBarCom : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjujj3m3m";

		public FairyGUI.GTextField m_point;
		public FairyGUI.GImage m_icon;
		public FairyGUI.GTextField m_gold;
		public UI_Btn_Add m_btn;


		public static UI_GoldBarCom CreateInstance()
		{
			return (UI_GoldBarCom)UIPackage.CreateObject("AllGlobal","GoldBarCom");
		}

	public UI_GoldBarCom()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		m_point = (FairyGUI.GTextField)GetChildAt(0);
		// Index 1 is skipped between the point text and the icon.
		m_icon = (FairyGUI.GImage)GetChildAt(2);
		m_gold = (FairyGUI.GTextField)GetChildAt(3);
		m_btn = (UI_Btn_Add)GetChildAt(4);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Offline_Btn_Close
	//------------------------------------------------------------------
	public class UI_Offline_Btn_Close : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjueglr3bl";

		public FairyGUI.GGraph m_btn_close;


		public static UI_Offline_Btn_Close CreateInstance()
		{
			return (UI_Offline_Btn_Close)UIPackage.CreateObject("AllGlobal","Offline_Btn_Close");
		}

	public UI_Offline_Btn_Close()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		m_btn_close = (FairyGUI.GGraph)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_ProgressBar3
	//------------------------------------------------------------------
	public class UI_ProgressBar3 : FairyGUI.GProgressBar
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuod264e";

		public FairyGUI.GLoader m_icon_bg;
		public FairyGUI.GLoader m_bar;


		public static UI_ProgressBar3 CreateInstance()
		{
			return (UI_ProgressBar3)UIPackage.CreateObject("AllGlobal","ProgressBar3");
		}

	public UI_ProgressBar3()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// These two loaders are the only children, bound in order as background and then bar.
		m_icon_bg = (FairyGUI.GLoader)GetChildAt(0);
		m_bar = (FairyGUI.GLoader)GetChildAt(1);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_ProgressBar4
	//------------------------------------------------------------------
	public class UI_ProgressBar4 : FairyGUI.GProgressBar
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjug44g4h";

		public UI_ProgressBar3 m_child;


		public static UI_ProgressBar4 CreateInstance()
		{
			return (UI_ProgressBar4)UIPackage.CreateObject("AllGlobal","ProgressBar4");
		}

	public UI_ProgressBar4()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Child 0 is a nested ProgressBar3, so its loaders are reached through m_child.
		m_child = (UI_ProgressBar3)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_TestAdUI
	//------------------------------------------------------------------
	public class UI_TestAdUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuqif95z";

		public FairyGUI.GTextField m_y;
		public FairyGUI.GGroup m_nativeAd;
		public FairyGUI.GGroup m_bannerAd;
		public UI_Btn_close_2 m_btn_closeChaping;
		public FairyGUI.GGroup m_chaping;
		public FairyGUI.GGroup m_pfucross;


		public static UI_TestAdUI CreateInstance()
		{
			return (UI_TestAdUI)UIPackage.CreateObject("AllGlobal","TestAdUI");
		}

	public UI_TestAdUI()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// The bound indexes are sparse (1, 2, 5, 9, 10, 12), and the unnamed children fill the
		// gaps. Any insertion or removal in the panel shifts these bindings.
		m_y = (FairyGUI.GTextField)GetChildAt(1);
		m_nativeAd = (FairyGUI.GGroup)GetChildAt(2);
		m_bannerAd = (FairyGUI.GGroup)GetChildAt(5);
		m_btn_closeChaping = (UI_Btn_close_2)GetChildAt(9);
		m_chaping = (FairyGUI.GGroup)GetChildAt(10);
		m_pfucross = (FairyGUI.GGroup)GetChildAt(12);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Test_Button
	//------------------------------------------------------------------
	public class UI_Test_Button : FairyGUI.GButton
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjukuiw1";

		public FairyGUI.Controller c_button;
		public FairyGUI.GImage m_icon;


		public static UI_Test_Button CreateInstance()
		{
			return (UI_Test_Button)UIPackage.CreateObject("AllGlobal","Test_Button");
		}

	public UI_Test_Button()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		c_button = GetControllerAt(0);
		m_icon = (FairyGUI.GImage)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_Tips_Com
	//------------------------------------------------------------------
	public class UI_Tips_Com : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuia7j3bm";

		public FairyGUI.GTextField m_title;
		public FairyGUI.GTextField m_des_1;
		public FairyGUI.Transition t_show;


		public static UI_Tips_Com CreateInstance()
		{
			return (UI_Tips_Com)UIPackage.CreateObject("AllGlobal","Tips_Com");
		}

	public UI_Tips_Com()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Child 0 is unnamed, and the title text starts at index 1.
		m_title = (FairyGUI.GTextField)GetChildAt(1);
		m_des_1 = (FairyGUI.GTextField)GetChildAt(2);
		t_show = GetTransitionAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_WaitControlUI
	//------------------------------------------------------------------
	public class UI_WaitControlUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuhsv84f";


		public static UI_WaitControlUI CreateInstance()
		{
			return (UI_WaitControlUI)UIPackage.CreateObject("AllGlobal","WaitControlUI");
		}

	public UI_WaitControlUI()
	{
	}

	/// <summary>
	/// Nothing is bound here, so this panel is used only as a whole.
	/// </summary>
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_WaitLoginUI
	//------------------------------------------------------------------
	public class UI_WaitLoginUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjutyy54q";


		public static UI_WaitLoginUI CreateInstance()
		{
			return (UI_WaitLoginUI)UIPackage.CreateObject("AllGlobal","WaitLoginUI");
		}

	public UI_WaitLoginUI()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_WaitUI
	//------------------------------------------------------------------
	public class UI_WaitUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjukuiw0";


		public static UI_WaitUI CreateInstance()
		{
			return (UI_WaitUI)UIPackage.CreateObject("AllGlobal","WaitUI");
		}

	public UI_WaitUI()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_guanggaoUI
	//------------------------------------------------------------------
	public class UI_guanggaoUI : FairyGUI.GComponent
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjug1x96f";


		public static UI_guanggaoUI CreateInstance()
		{
			return (UI_guanggaoUI)UIPackage.CreateObject("AllGlobal","guanggaoUI");
		}

	public UI_guanggaoUI()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
namespace AllGlobal
{
	//------------------------------------------------------------------
	// This is an automatically generated class by FairyGUI. Please do not modify it.
	// UI_uav_unlock_progressBar
	//------------------------------------------------------------------
	public class UI_uav_unlock_progressBar : FairyGUI.GProgressBar
	{
		/// <summary>
		/// Resource address of this item in the AllGlobal package.
		/// </summary>
		public const string URL = "ui://76o4yqjuoi2g6b";

		public UI_ProgressBar3 m_child;


		public static UI_uav_unlock_progressBar CreateInstance()
		{
			return (UI_uav_unlock_progressBar)UIPackage.CreateObject("AllGlobal","uav_unlock_progressBar");
		}

	public UI_uav_unlock_progressBar()
	{
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// This has the same nested layout as ProgressBar4, with a ProgressBar3 at child 0.
		m_child = (UI_ProgressBar3)GetChildAt(0);
	}

		public override void Dispose() {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
