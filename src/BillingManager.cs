/*
 * Keeps one persistent object that passes in-app purchases to and from the Android activity
 * through Java calls. Four parallel static tables describe each product: its SKU, price, amount
 * granted and currency. A purchase request sends the product's index to Java. The success callback
 * maps the returned SKU back to that index, adds the currency to the saved total, flushes
 * PlayerPrefs and refreshes the money displays.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class BillingManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and cleared in OnDestroy only when that same object is destroyed.
    /// </summary>
    public static BillingManager instance;
	
	public const int GOODS_COUNT = 12;
	//编号对应顺序：金币*6，钻石*6
	public static string[] GOODS_ID = {"mortalblade_coin_1","mortalblade_coin_2","mortalblade_coin_3","mortalblade_coin_4","mortalblade_coin_5","mortalblade_coin_6","mortalblade_ruby_1","mortalblade_ruby_2","mortalblade_ruby_3","mortalblade_ruby_4","mortalblade_ruby_5","mortalblade_ruby_6"};
	public static float[] GOODS_PRICE = {1.99f,4.99f,9.99f,19.99f,49.99f,99.99f,1.99f,4.99f,9.99f,19.99f,49.99f,99.99f};
	
	public static int[] COINS_ADD = {5000,13000,30000,65000,170000,350000,50,130,300,650,1700,3500};
	public static PriceType[] COINS_Type = {PriceType.Gold,PriceType.Gold,PriceType.Gold,PriceType.Gold,PriceType.Gold,PriceType.Gold,PriceType.Diamond,PriceType.Diamond,PriceType.Diamond,PriceType.Diamond,PriceType.Diamond,PriceType.Diamond};
	//用于校正时间同步
	public static float RealTimeWhenGetServeTime = -1;
	
    private void Awake()
    {
		// 只允许一个实例存在
       if (instance != null)
       {
           Destroy(gameObject);
           return;
       }
       instance = this;
       gameObject.name = GetType().ToString();//保证未关闭这个类只创建一个实例
       DontDestroyOnLoad(this);

       createBilling();
    }

    void OnDestroy()
    {
        if (this == instance)
            instance = null;
    }
	
	
    public void createBilling()
    {
		// With no activity cached this does nothing and reports nothing.
		if(AndroidUnityInteract.currentActivity!=null)
		{
		    AndroidUnityInteract.currentActivity.Call("internalStartBilling");
		}
    }
	
    public void closeBilling()
    {
		if(AndroidUnityInteract.currentActivity!=null)
		{
		    AndroidUnityInteract.currentActivity.Call("internalEndBilling");
		}
    }
	
	/// <summary>
	/// id for GOODS_ID
	/// </summary>
    public void callBilling(int id)
    {
		// The Java side receives the index, not the SKU, so the range check guards against
		// out-of-range indexes.
		if(id<0||id>=GOODS_ID.Length)
		{
			Debug.LogError("callBilling error: wrong id");
			return;
		}
	    if(AndroidUnityInteract.currentActivity!=null)
		{
		    AndroidUnityInteract.currentActivity.Call("purchase",id);
		}
    }
	
	/// <summary>
	/// android回调，purcaseSuccess
	/// </summary>
	/// <param name="purchaseSku"></param>
   public void onPurcaseSuccess(string purchaseSku)
   {
   		// If no SKU matches, the loop ends, nothing is credited and an error is logged.
   		for(int i=0;i<GOODS_ID.Length;i++)
		{
			if(purchaseSku.Equals(GOODS_ID[i]))
			{
				_doAddCoins(i);
				// This relies on indexes 0 to 5 being the gold products; analytics receives the
				// amount granted, not the price.
				if(i<6)//金币
				{
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.coin_buy,COINS_ADD[i]);
				}else
				{
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.diamond_buy,COINS_ADD[i]);
				}
				return;
			}
		}
		
		//不应该触发到这里
		Debug.LogError("onPurcaseSuccess, but goods id return error");
   }
   /// <summary>
   /// do with addCoins when callBack
   /// </summary>
   public void _doAddCoins(int index)
   {
		// A currency type other than Diamond or Gold adds nothing, but the save and the UI refresh
		// still run.
		switch(COINS_Type[index])
		{
			case PriceType.Diamond:
				GameDataSave.SaveDiamondNumber(GameDataSave.ReadDiamondNumber()+COINS_ADD[index]);
				break;
			case PriceType.Gold:
				GameDataSave.SaveGoldNumber(GameDataSave.ReadGoldNumber()+COINS_ADD[index]);
				break;
		}
		// Writes the new balance to disk right away, so the credit survives if the app is closed.
		PlayerPrefs.Save();

	    UI_Manage.GetInstance().uiCoinAndDiamond.UpdateDirectly();
		
	    UI_Manage.GetInstance().uiStoreCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiAchievementCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiFightingCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiFightingLevelsCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiFightingReadyCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiRoleCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiWeaponMainCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiSevenDayAndBuyCreator.UpdateMoney();
	    UI_Manage.GetInstance().uiLimitedTimeBuyCreator.UpdateMoney();
   }
   
   /// <summary>
   /// 重新获取当前的Android Activity
   /// </summary>
   public void ShouldUpdateInteractAcitivity()
   {
		// The UnityPlayer class is created once; currentActivity is read again on every call.
		if (AndroidUnityInteract.jc == null)
			AndroidUnityInteract.jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidUnityInteract.currentActivity = AndroidUnityInteract.jc.GetStatic<AndroidJavaObject>("currentActivity");
   }
	/// <summary>
	/// 记录获取服务器时间时的本地运行时间
	/// </summary>
	/// <param name="str"></param>
   public void HasUpdateSeverTime(string str)
   {
   		// The string argument is ignored; only the local realtime clock is recorded, and the value
   		// stays -1 until the first call.
   		RealTimeWhenGetServeTime = Time.realtimeSinceStartup;
   }
	

}
