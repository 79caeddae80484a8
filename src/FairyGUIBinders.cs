/*
 * Runs BindAll for eight UI packages in sequence. Run it before creating their components, so the
 * typed casts in the window wrappers succeed.
 */
using FairyGUI;

/// <summary>
/// 所有组件的Binder，由工具自动生成，请不要做任何修改。
/// </summary>
public class FairyGUIBinders
{
	/// <summary>
	/// 自动生成。绑定所有可用的FairyGUI组件。
	/// </summary>
	public static void bindAll()
	{
		AllGlobal.AllGlobalBinder.BindAll();
		ZhuJieMian.ZhuJieMianBinder.BindAll();
		FengMian.FengMianBinder.BindAll();
		ChengJiu.ChengJiuBinder.BindAll();
		JiaoXue.JiaoXueBinder.BindAll();
		QiangXieKu.QiangXieKuBinder.BindAll();
		QianDao.QianDaoBinder.BindAll();
		HongBao.HongBaoBinder.BindAll();
	}
}
