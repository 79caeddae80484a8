/*
 * Registers C# subclasses with FairyGUI so that, when a component of this UI package is created,
 * the factory builds the matching class instead of a plain GComponent or GButton. Each call pairs
 * a class's URL constant with that same class's type. The classes' CreateInstance methods and
 * their ConstructFromXML casts depend on these pairs: without the registration,
 * UIPackage.CreateObject returns a base-type object and the cast to the subclass throws. BindAll
 * therefore has to run before any of these components, or any component that contains them, is
 * created.
 */
using FairyGUI;
using UnityEngine;
namespace HongBao
{
	/// <summary>
	/// 绑定
	/// </summary>
	public class HongBaoBinder
	{
		/// <summary>
		/// Static and stateless apart from the factory's registry. Every line hands UIObjectFactory
		/// one URL-to-type pair, so the method belongs in startup, before the first window of the
		/// package is shown. Each URL is read from the same class it is paired with, so a class and
		/// its URL stay matched when the layout is re-exported.
		/// </summary>
		public static void BindAll()
		{
			// Each call only records a mapping and constructs nothing; objects are built later,
			// when CreateObject or a parent's construction reaches the item.
			UIObjectFactory.SetPackageItemExtension(UI_InvitationCodeUI.URL, typeof(UI_InvitationCodeUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_guanbi2.URL, typeof(UI_Btn_guanbi2));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar1.URL, typeof(UI_ProgressBar1));
			UIObjectFactory.SetPackageItemExtension(UI_Com_tixianfuzhi_2.URL, typeof(UI_Com_tixianfuzhi_2));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_gbhongbao_3.URL, typeof(UI_Btn_gbhongbao_3));
			UIObjectFactory.SetPackageItemExtension(UI_RedPacketUI.URL, typeof(UI_RedPacketUI));
			// Button classes such as this one derive from GButton; this registration is what makes
			// FairyGUI build them as the subclass, so their c_button and m_icon fields get filled.
			UIObjectFactory.SetPackageItemExtension(UI_Btn_agree.URL, typeof(UI_Btn_agree));
			// UI_Btn_BingdingWeiChart and UI_Btn_Jiesuanxieyi derive from GComponent rather than
			// GButton, so they have no button controller; their registrations work the same way.
			UIObjectFactory.SetPackageItemExtension(UI_Btn_BingdingWeiChart.URL, typeof(UI_Btn_BingdingWeiChart));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_shouxia.URL, typeof(UI_Btn_shouxia));
			UIObjectFactory.SetPackageItemExtension(UI_GetMoneyMainCom.URL, typeof(UI_GetMoneyMainCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_cunqian_1.URL, typeof(UI_Btn_cunqian_1));
			UIObjectFactory.SetPackageItemExtension(UI_Com_tx_head_mask.URL, typeof(UI_Com_tx_head_mask));
			UIObjectFactory.SetPackageItemExtension(UI_RedPacketCom.URL, typeof(UI_RedPacketCom));
			UIObjectFactory.SetPackageItemExtension(UI_Com_tx_head.URL, typeof(UI_Com_tx_head));
			UIObjectFactory.SetPackageItemExtension(UI_MyWalletUI.URL, typeof(UI_MyWalletUI));
			UIObjectFactory.SetPackageItemExtension(UI_agreement_qianbao.URL, typeof(UI_agreement_qianbao));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_tixian.URL, typeof(UI_Btn_tixian));
			UIObjectFactory.SetPackageItemExtension(UI_cunqian_2.URL, typeof(UI_cunqian_2));
			UIObjectFactory.SetPackageItemExtension(UI_ClickMoney.URL, typeof(UI_ClickMoney));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_fanhui.URL, typeof(UI_Btn_fanhui));
			UIObjectFactory.SetPackageItemExtension(UI_Com_daka.URL, typeof(UI_Com_daka));
			UIObjectFactory.SetPackageItemExtension(UI_RedPacketDetailsUI.URL, typeof(UI_RedPacketDetailsUI));
			UIObjectFactory.SetPackageItemExtension(UI_GetMoneyMainUI.URL, typeof(UI_GetMoneyMainUI));
			UIObjectFactory.SetPackageItemExtension(UI_minemoney_1.URL, typeof(UI_minemoney_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_gbhongbao_1.URL, typeof(UI_Btn_gbhongbao_1));
			UIObjectFactory.SetPackageItemExtension(UI_GetMoneyListUI.URL, typeof(UI_GetMoneyListUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_cunqian_2.URL, typeof(UI_Btn_cunqian_2));
			UIObjectFactory.SetPackageItemExtension(UI_Com_Tixian_List.URL, typeof(UI_Com_Tixian_List));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_gbhongbao_4.URL, typeof(UI_Btn_gbhongbao_4));
			UIObjectFactory.SetPackageItemExtension(UI_RedPacketDetailsCom.URL, typeof(UI_RedPacketDetailsCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_Jiesuanxieyi.URL, typeof(UI_Btn_Jiesuanxieyi));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_xianetixian.URL, typeof(UI_Btn_xianetixian));
			UIObjectFactory.SetPackageItemExtension(UI_Com_Tixian_Prog.URL, typeof(UI_Com_Tixian_Prog));
			UIObjectFactory.SetPackageItemExtension(UI_GetMoneyListCom.URL, typeof(UI_GetMoneyListCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_cunqian_3.URL, typeof(UI_Btn_cunqian_3));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_mine_1.URL, typeof(UI_Btn_mine_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_lijitixian.URL, typeof(UI_Btn_lijitixian));
			UIObjectFactory.SetPackageItemExtension(UI_Com_mine_list.URL, typeof(UI_Com_mine_list));
			// Window and inner component are registered separately. UI_ActivityInfoUI casts its
			// child at index 1 to UI_ActivityInfoCom in ConstructFromXML, so a parent class works
			// only if the classes it casts its children to are registered too.
			UIObjectFactory.SetPackageItemExtension(UI_ActivityInfoUI.URL, typeof(UI_ActivityInfoUI));
			UIObjectFactory.SetPackageItemExtension(UI_Com_tixianfuzhi_1.URL, typeof(UI_Com_tixianfuzhi_1));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_tixianjilu.URL, typeof(UI_Btn_tixianjilu));
			// Needed by UI_ActivityInfoUI: without this mapping its child is built as a plain
			// GComponent and the cast in its ConstructFromXML fails.
			UIObjectFactory.SetPackageItemExtension(UI_ActivityInfoCom.URL, typeof(UI_ActivityInfoCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_gbhongbao_lingqu.URL, typeof(UI_Btn_gbhongbao_lingqu));
			UIObjectFactory.SetPackageItemExtension(UI_ClockInTaskUI.URL, typeof(UI_ClockInTaskUI));
			UIObjectFactory.SetPackageItemExtension(UI_GuoguanhongbaoUI.URL, typeof(UI_GuoguanhongbaoUI));
			UIObjectFactory.SetPackageItemExtension(UI_CunQianGuaiUI.URL, typeof(UI_CunQianGuaiUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_guanbi.URL, typeof(UI_Btn_guanbi));
			UIObjectFactory.SetPackageItemExtension(UI_ClockInTaskCom.URL, typeof(UI_ClockInTaskCom));
			UIObjectFactory.SetPackageItemExtension(UI_GetMoneyRecord.URL, typeof(UI_GetMoneyRecord));
			UIObjectFactory.SetPackageItemExtension(UI_MyRecordUI.URL, typeof(UI_MyRecordUI));
			UIObjectFactory.SetPackageItemExtension(UI_Com_Tixian_Cond.URL, typeof(UI_Com_Tixian_Cond));
			UIObjectFactory.SetPackageItemExtension(UI_Com_tixian_item.URL, typeof(UI_Com_tixian_item));
			UIObjectFactory.SetPackageItemExtension(UI_GetMoneyRecordCom.URL, typeof(UI_GetMoneyRecordCom));
			UIObjectFactory.SetPackageItemExtension(UI_Guoguanhongbao.URL, typeof(UI_Guoguanhongbao));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_mine_3.URL, typeof(UI_Btn_mine_3));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_fanhui_black.URL, typeof(UI_Btn_fanhui_black));
			UIObjectFactory.SetPackageItemExtension(UI_Com_yq_head.URL, typeof(UI_Com_yq_head));
			UIObjectFactory.SetPackageItemExtension(UI_minemoney_2.URL, typeof(UI_minemoney_2));
			UIObjectFactory.SetPackageItemExtension(UI_Com_Tixian_Disc.URL, typeof(UI_Com_Tixian_Disc));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_gbhongbao_2.URL, typeof(UI_Btn_gbhongbao_2));
			UIObjectFactory.SetPackageItemExtension(UI_InviteFriendUI.URL, typeof(UI_InviteFriendUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_fuzhi.URL, typeof(UI_Btn_fuzhi));
			UIObjectFactory.SetPackageItemExtension(UI_hongbaolist_item.URL, typeof(UI_hongbaolist_item));
			UIObjectFactory.SetPackageItemExtension(UI_Com_yq_head_mask.URL, typeof(UI_Com_yq_head_mask));
			UIObjectFactory.SetPackageItemExtension(UI_InvitationCodeCom.URL, typeof(UI_InvitationCodeCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_mine_2.URL, typeof(UI_Btn_mine_2));
			UIObjectFactory.SetPackageItemExtension(UI_cunqian_1.URL, typeof(UI_cunqian_1));
			UIObjectFactory.SetPackageItemExtension(UI_InviteFriendCom.URL, typeof(UI_InviteFriendCom));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_mine_list.URL, typeof(UI_Btn_mine_list));
			UIObjectFactory.SetPackageItemExtension(UI_GongxiHuodeUI.URL, typeof(UI_GongxiHuodeUI));
			// A newly exported component needs its own line here; without one, its CreateInstance
			// returns an object that fails its own cast.
			UIObjectFactory.SetPackageItemExtension(UI_bindwechat_qainbao.URL, typeof(UI_bindwechat_qainbao));
		}
	}
}
