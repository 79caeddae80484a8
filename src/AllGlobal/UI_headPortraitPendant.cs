/*
 * Typed component for the AllGlobal item headPortraitPendant; CreateInstance builds it from that
 * package and casts it.
 */
using FairyGUI;

namespace AllGlobal
{
	public class UI_headPortraitPendant : GComponent
	{
		public const string URL = "ui://76o4yqjux8c11";

		public static UI_headPortraitPendant CreateInstance()
		{
			return (UI_headPortraitPendant)UIPackage.CreateObject("AllGlobal", "headPortraitPendant");
		}
	}
}
