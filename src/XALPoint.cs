/// <summary>
/// Holds, as string constants, the names of the events the game reports to analytics. These cover
/// game start, the speed and shop buttons, dragon and player levels, ad clicks and ad successes,
/// chest showing, tapping, closing and opening, offline rewards, spins, boosts, missions, upgrades,
/// the guide, options, and interstitial ad requests. Each value is spelled exactly like its
/// identifier, so the name seen in the analytics data matches the one used in code. The
/// interstitial entries record requests and successful shows separately, each split by whether
/// there was input.
/// </summary>
public class XALPoint
{
    public const string GameStart = "GameStart";
    public const string Btn_DoubleSpeed = "Btn_DoubleSpeed";
    public const string Btn_Shop = "Btn_Shop";
    public const string Get_Dragon = "Get_Dragon";
    public const string Shop_Dragon = "Shop_Dragon";
    public const string Dragon_Level = "Dragon_Level";
    public const string Player_Level = "Player_Level";
    public const string AD_doublespeed_succeed = "AD_doublespeed_succeed";
    public const string AD_doublespeed_click = "AD_doublespeed_click";
    public const string AD_getdragon_succeed = "AD_getdragon_succeed";
    public const string AD_getdragon_click = "AD_getdragon_click";
    public const string Dia_DoubleSpeed = "Dia_DoubleSpeed";
    public const string Dia_ShopGetDragon = "Dia_ShopGetDragon";
    public const string Guide_Show = "Guide_Show";
    public const string Guide_Finish = "Guide_Finish";
    public const string Box_Show = "Box_Show";
    public const string Box_Tap = "Box_Tap";
    public const string Box_Close = "Box_Close";
    public const string Box_OpenEgg = "Box_OpenEgg";
    public const string Box_OpenGold = "Box_OpenGold";
    public const string AD_box_egg_click = "AD_box_egg_click";
    public const string AD_box_egg_succeed = "AD_box_egg_succeed";
    public const string AD_box_gold_click = "AD_box_gold_click";
    public const string AD_box_gold_succeed = "AD_box_gold_succeed";
    public const string AD_offline_succeed = "AD_offline_succeed";
    public const string AD_offline_click = "AD_offline_click";
    public const string Diamond_Offline = "Diamond_Offline";
    public const string Btn_Spin = "Btn_Spin";
    public const string Btn_Menu = "Btn_Menu";
    public const string AD_spin_succeed = "AD_spin_succeed";
    public const string AD_spin_click = "AD_spin_click";
    public const string Dia_Spin = "Dia_Spin";
    public const string Dia_Boosts1_4hours = "Dia_Boosts1_4hours";
    public const string Dia_Boosts2_1day = "Dia_Boosts2_1day";
    public const string Dia_Boosts3_2days = "Dia_Boosts3_2days";
    public const string Mission_Complished = "Mission_Complished";
    public const string Mission_GetReward = "Mission_GetReward";
    public const string Show_Upgrade = "Show_Upgrade";
    public const string AD_upgrade_succeed = "AD_upgrade_succeed";
    public const string AD_upgrade_click = "AD_upgrade_click";
    public const string Show_Option = "Show_Option";

	// spin界面
	public const string Spin_ADResult = "Spin_ADResult";
	public const string Spin_DiamondResult = "Spin_DiamondResult";
    public const string Greedy = "Greedy";
    public const string Frugal = "Frugal";

	public const string ShowInterstitial_Request = "ShowInterstitial_Request";//插屏广告请求事件
    public const string ShowInterstitialSuccessfully = "ShowInterstitialSuccessfully";//插屏获取成功事件
    public const string ShowInterstitial_Request_NoInput = "ShowInterstitial_Request_NoInput";//插屏广告无输入时请求事件
	public const string ShowInterstitial_Request_HaveInput = "ShowInterstitial_Request_HaveInput";//插屏广告有输入时请求事件

    public const string ShowInterstitial_Request_NoInput_Success = "ShowInterstitial_Request_NoInput_Success";//插屏广告无输入时展示成功
    public const string ShowInterstitial_Request_HaveInput_Success = "ShowInterstitial_Request_HaveInput_Success";//插屏广告有输入时展示成功


}
