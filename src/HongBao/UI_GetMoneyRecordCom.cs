/*
 * Creates the GetMoneyRecordCom component of package 红包 as this class, binding no children.
 */
using FairyGUI;
namespace HongBao
{
	public class UI_GetMoneyRecordCom : GComponent
	{
		public const string URL = "ui://4e681sndx8c1r";

		public static UI_GetMoneyRecordCom CreateInstance()
		{
			return (UI_GetMoneyRecordCom)UIPackage.CreateObject("红包", "GetMoneyRecordCom");
		}
	}
}
