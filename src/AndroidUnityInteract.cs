/*
 * Bridges the game to its Android activity and schedules local notifications when the app pauses
 * or quits. The static wrappers forward calls to the Java activity cached in Awake, and all of
 * them return at once in debug mode; most return a fixed fallback when no activity is cached.
 * Start clears pending notifications, and pause or quit schedules them again from saved progress.
 */
using UnityEngine;

public class AndroidUnityInteract : MonoBehaviour {
	
	/// <summary>
	/// The numeric values double as notification ids and as indices into NotificationHints, so the
	/// order must stay in step with that array.
	/// </summary>
	public enum Notification{
		DailyReward = 0,
		Enemy = 1,
		GemFused = 2
	}
	
	public enum FeatureViewPosType{
		MIDDLE =0,
		LEFT = 1,
		RIGHT = 2,
		MIDDLE_LONG = 3,
		Bottom_Left_Long = 4,
		Bottom_Left_Short = 5
	}
	
	public enum FlurryType{
		Battlelevel_start,
		Battlelevel_FirstWin,
		Battlelevel_win,
		Battlelevel_fail,
		Battlelevel_pause,
		Level,
		PurchaseSkill,
		Click,
		ActiveSkill,		
		Obtain,//获得战利品
		Inlay,
		Fuse,
		Equip,
		UnlockGemSlotTwo,
		UnlockGemSlotThree,
		Drink,
		UnlockBagSlot,
		UnlockFusionSlot,		
		Complete,
		ConplateAll,
		Pack_Show,
		Pack_Purchase,
		Pack_success,
		Pack_Level,
		diamond_buy,
		coin_buy,
		Item_purchase,
		Item_upgrade,
		LTO_show,
		LTO_buy,
		LTO_success,
		LTO_Level,
		Direct,
		Item_buy,
		Limited_offer,
		More_Game_click,
		daily_bonus,
		Ads_show,
		Step,
		FirstStart,
		FirstEnding
	}

		public static float FAKE_LOADING_TIME = 5.0f;
	
		public static float launchWaitTime = 0.0f;
		public static bool isWaittingLaunch = true;
		public static bool isDebugMode = false;
		
		private static AndroidUnityInteract instance;
		
		public static AndroidJavaClass jc;
		public static AndroidJavaObject currentActivity;

		public bool isCreate = false;
		
		/// <summary>
		/// Init runs before the singleton check, so a duplicate instance also refreshes the static
		/// Java handles before it is destroyed.
		/// </summary>
		private void Init()
		{
				jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		}
		
 		private  void Awake()
		{
				Init();
				if (instance != null)
				 {  
				   Destroy(gameObject);  
				 }  
				else
				 {
				   instance = this;  
				   DontDestroyOnLoad(this);
				 }
				// This is set even on a duplicate that is about to be destroyed;
				// OnApplicationPause uses it to skip pause events that arrive before Awake.
				isCreate = true;

		}
		
		
		void OnDestroy(){
			if(this==instance) instance = null;
		}

		
		 public static float GetCurrentRunTime()
		 {
			   if(isDebugMode){
					 return 5.0f;
				} 
			    if(currentActivity!=null){
					 // The activity value is divided by 1000, so 2500 becomes 2.5; with no
					 // activity the result is 100.
					 return currentActivity.Call<float>("internalGetLeftTime")/1000.0f;
				 }
				 return 100.0f;
		}
		
		 public static void disableFakeLoading()
		 {
			    if(isDebugMode){
					return;
				}
			 	if(currentActivity!=null){
					Debug.Log("disableFakeLoading()");
					currentActivity.Call("internalHideFakeLoading");
				}
		}
		
		public static bool isFakeLoadingShowing()
		{
			   if(isDebugMode){
					return false;
				} 
				// The activity handle is fetched again on every call here, unlike the other
				// wrappers, which use the one cached in Init.
				if(jc!=null){
					currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
				}
				
				if(currentActivity!=null){
					
					return currentActivity.Call<bool>("isFakeLoadingShowing");
				}
				// With no activity this reports true, the opposite of the false fallbacks used by
				// the other queries.
				return true;
		}
		
		public static void disableFeatureScreen()
		{
			   if(isDebugMode){
					return;
				} 
				if(currentActivity!=null){
					currentActivity.Call("internalDisableFeatureScreen");
				}
		}
		
	
		public static void showFullScreenSmall()
		{
				// The ad event goes through FlurryTouched before the debug check, but
				// FlurryTouched makes the same check itself.
				FlurryTouched(FlurryType.Ads_show, 1);//广告展示
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					currentActivity.Call("internalShowFullScreenSmall");
				}
		}
		
		public static void hideFullScreenSmall()
		{
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					currentActivity.Call("internalHideFullScreenSmall");
				}
		}
		
		public static void showFullScreenSmallExit()
		{
				FlurryTouched(FlurryType.Ads_show, 1);
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){ 
					currentActivity.Call("internalShowFullScreenExitSmall");
				}
		}
		
		public static long GetServeTime()
		{
				if(isDebugMode){
					return -1;
				}
				if(currentActivity!=null){
					return currentActivity.Call<long>("GetServeTime");
				}
				// -1 is the sentinel for no server time, both in debug mode and when no activity
				// exists.
				return -1;
		}
		
		public static bool isFullScreenSmallShowing()
		{
				if(isDebugMode){
					return false;
				}
				if(currentActivity!=null){
					return currentActivity.Call<bool>("internalIsFullScreenSmallShowing");
				}
				return false;
		}
		
		public static bool isFullScreenSmallReady()
		{
				if(isDebugMode){
					return false;
				}
				if(currentActivity!=null){
					return currentActivity.Call<bool>("internalIsFulScreenSmallReady");
				}
				return false;
		}
		
		public static void showFeatureView(FeatureViewPosType type)
		{
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					// The position is sent as its enum number, so RIGHT is sent as 2.
					currentActivity.Call("internalShowFeatureView",(int)type);
				}
		}
		public static void hideFeatureView()
		{
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					currentActivity.Call("internalHideFeatureView");
				}
		}
		
		public static void showMoreGames()
		{
				
				FlurryTouched(FlurryType.More_Game_click, 1);//从mainmenu的more game图标进入
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					currentActivity.Call("internalMoreGames");
				}
			
		}
		public static void Rating()
		{
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					currentActivity.Call("internalDirectToMarket");
				}
		}
		
		//买了神灵通行证
		public static void BuyPlayerSuccess()
		{
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					currentActivity.Call("internalSuccessfullyPurchased");
				}
		}
		
		public static void FlurryTouched(FlurryType flurryType, int  para)
		{
				if(isDebugMode){
					return;
				}
				// The shared static array is overwritten on each call and sent as one argument:
				// slot 0 holds the event number and slot 1 the parameter, so Ads_show with 1 sends
				// {37, 1}.
				paraArray[0] = (int)flurryType;
				paraArray[1] = para;
				if(currentActivity!=null){
					currentActivity.Call("internalFlurryButton",paraArray);
				}
		}
		
		static int[] paraArray = new int[2];
		
		 public static string NotificationTitle = "Mortal Blade";
		 
		 public static string[] NotificationHints = 
			{
					"Daily Bonus is ready for you, come and play!",
					"Come back and challenge the new opponents!",
					"The new gem has been fused, come and check it!"
			}
		;
		
		//设置推送
		private void SetNotification()
		{
			// Nothing is scheduled or cancelled unless the player allowed push notifications.
			if(GameDataSave.ReadPushPermit()){
				
				bool hasGetReward = false;
				long currentDaysTime = AssistCal.GetServeDayTime();
				// A day time of zero or less counts as the reward already claimed, so a missing
				// server time never reports an unclaimed bonus.
				if(currentDaysTime<=0){
					hasGetReward = true;
				}else{
					hasGetReward = (GameDataSave.ReadDailyBonusUpdateTime()==currentDaysTime);
				}
			   setNotification(Notification.DailyReward, hasGetReward, 0, NotificationTitle, NotificationHints[0]);
				setNotification(Notification.Enemy, hasGetReward, 0, NotificationTitle, NotificationHints[1]);
				// The gem notification is cancelled first and is rescheduled below only if a slot
				// is still fusing.
				cancleNotification((int)Notification.GemFused);
				// These reads fill the static slot arrays that the loop below indexes; the loop
				// expects at least three entries in each.
				GameDataSave.ReadGemFusingIsUnlock();
				GameDataSave.ReadGemIsFusing();
				GameDataSave.ReadGemFusingStartTime();
				
				
				long minTime = -1;
				for(int i=0; i<3; i++){
					if(GameDataSave.GemFusingIsUnlock[i] && GameDataSave.GemIsFusing[i]){
						long flag = GameDataSave.Gem_Fusing_Start_Time[i];
						long passTime = AssistCal.GetCurrenySeconds() - flag;
						// If the fusing time is 3600 and a slot started 1000 seconds ago, 2600 is
						// left; a slot that is already done gets 600 instead.
						long leftTime = UI_WeaponGemFusionFusingUnLock.fusingTimeSeconds - passTime;
						if(leftTime<=0){
							leftTime = 600;
						}
						// The loop keeps the smallest remaining time over the unlocked, fusing
						// slots, so slots with 2600 and 600 left give 600.
						if(minTime<0){
							minTime = leftTime;		
						}else if(minTime>=leftTime){
							minTime = leftTime;
						}
					}
				}
			
				   if(minTime>0){
					   setNotification(Notification.GemFused, hasGetReward, minTime, NotificationTitle, NotificationHints[2]);
				   }
				
			}
		}		
		
	
		private void OnApplicationQuit()
		{
				//退出应用设置推送
				SetNotification();
		}
		private void OnApplicationPause()
		{
			  if(isCreate){
					//打开和关闭打游戏的时候，都会执行
					SetNotification();
				}
		}
		
		private void Start()
		{
				//进入游戏清除推送
				cancleAllNotification();
				
		}
		/**
		 *API
		 */
		public static void setNotification(Notification nt, bool hasGetReward, long delay, string title, string message)
		{
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					// The reward flag is sent as 1 or 0, and the delay in seconds is passed
					// through unchanged.
					currentActivity.Call("internalSetNotification",(int)nt, (hasGetReward?1:0), delay, title, message);
				}
		
		}
		
		public static void cancleNotification(int id)
		{
				if(isDebugMode){
					return;
				}
				if(currentActivity!=null){
					currentActivity.Call("internalCancelNotification",id);
				}
		}
		
		public static void cancleAllNotification()
		{
				if(currentActivity!=null){
					// The loop cancels ids 0 to 2, one per hint, which matches the three
					// Notification values.
					for(int i=0; i<NotificationHints.Length; i++){
						cancleNotification(i);
					}
				}
		}

}
