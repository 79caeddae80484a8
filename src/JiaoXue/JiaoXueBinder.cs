using FairyGUI;

namespace JiaoXue
{
	public class JiaoXueBinder
	{
		/// <summary>
		/// Call this before creating any tutorial object so the package returns these typed
		/// classes.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://3msou9f0ns3d3", typeof(UI_Popup));
			UIObjectFactory.SetPackageItemExtension("ui://3msou9f0ns3d2", typeof(UI_TutorialUI));
			UIObjectFactory.SetPackageItemExtension("ui://3msou9f0gigv8", typeof(UI_Btn_tixian));
			UIObjectFactory.SetPackageItemExtension("ui://3msou9f0x4ck6", typeof(UI_Btn_shouxia));
		}
	}
}
