/*
 * Typed button for the AllGlobal item bkbtm1, built by CreateInstance from that package.
 */
using FairyGUI;

namespace AllGlobal
{
	public class UI_bkbtm1 : GButton
	{
		public const string URL = "ui://76o4yqjux8c10";

		public static UI_bkbtm1 CreateInstance()
		{
			return (UI_bkbtm1)UIPackage.CreateObject("AllGlobal", "bkbtm1");
		}
	}
}
