/*
 * Wraps static calls into an Android Java class for cross-promotion and full-screen ads, and maps
 * a stored config string to an ad source. Each Android call first checks the platform, gets the
 * current Unity activity and queues the Java call on that activity's UI thread, so the void calls
 * do nothing off Android. InitZYCrossPromotion passes the activity and a banner id to the Java
 * class, then calls init and requests a pop window, all in one UI-thread task.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using unity.cross;

public class ZyManager : MonoBehaviour {

	static string ZYCPClassName = "com.unity3d.player.cross.s";

	/// <summary>
	/// Set after the first promote call and never reset in this class, so ShowPopWindow triggers
	/// promote at most once.
	/// </summary>
	static bool isWindowPoped = false;

	static string FBAdNetworkClassName = "";


	/// <summary>
	/// Nothing in this class assigns these, so as shown GetConfigADSourceType falls back to Admob.
	/// </summary>
	static string configADType = string.Empty;
	static string configAdId = string.Empty;

	public static void InitZYCrossPromotion()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject Activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			//调用Android api
			Activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
			                                                       {
				AndroidJavaClass Cpro = new AndroidJavaClass(ZYCPClassName);
				Cpro.CallStatic("setCurrentContext",Activity);
				Cpro.CallStatic("setDefaultBannerAdId",ADManger.getAdmobBannerId);
				Cpro.CallStatic("init");
				Cpro.CallStatic("requestNewPopWindow");
			}
			                                                       )
			             );

		}


	}
	
	/// <summary>
	/// 伪装窗口调用
	/// </summary>
	public static void ShowPopWindow()
	{

		// The flag is set even off Android, where CallStaticAndroid does nothing, so a later call
		// on Android would not promote.
		if (!isWindowPoped)
		{
			CallStaticAndroid(ZYCPClassName,"promote",null);
			isWindowPoped = true;
		}


	}

	public static void RequestExitCP()
	{
		CallStaticAndroid(ZYCPClassName,"requestExitCP",null);
	}

	/// <summary>
	/// 退出游戏调出交叉推广窗口
	/// </summary>
	public static void CallAppExit()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			CallStaticAndroid(ZYCPClassName,"exit");
		}
	}



	/// <summary>
	/// Fire-and-forget: the lambda runs later on the UI thread, so no result comes back; null args
	/// selects the no-argument CallStatic.
	/// </summary>
	static void CallStaticAndroid(string className,string methodName,object[] args = null)
	{


		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject Activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass javaClass = new AndroidJavaClass(className);
			Activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
			                                                       {
				if(args!=null)
				{
					javaClass.CallStatic(methodName,args);
				}else{
					javaClass.CallStatic(methodName);
				}

			}
			                                                       )
			             );
		}

	}

	/// <summary>
	/// Unlike the void overload, this calls synchronously on the calling thread and returns
	/// default(T), such as 0 or null, off Android.
	/// </summary>
	static T CallStaticAndroid<T>(string className,string methodName,object[] args = null)
	{
		T retT = default(T);
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject Activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass javaClass = new AndroidJavaClass(className);
			if(args!=null)
			{
				retT = javaClass.CallStatic<T>(methodName,args);
			}else{
				retT = javaClass.CallStatic<T>(methodName);
			}

		}

		return retT;
	}




	public static void FBAdNetworkInit(string adid)
	{
	}

	public static bool FBAdIsLoaded()
	{
		return true;
	}
	
	public static void FBAdNetworkLoadAd()
	{
	}

	public static void FbAdNetworkShowAd()
	{
		// Shows through the cross-promotion class's full method.
		CallStaticAndroid(ZYCPClassName,"full");
	}


	public static void Log(string log)
	{
	}


	public static ADSourceType GetConfigADSourceType()
	{
		ADSourceType retType = ADSourceType.Admob;


		string configType  = configADType;

		if(!string.IsNullOrEmpty(configType))
		{
			int intResult = 0;
			
			// "1" gives Facebook and "2" gives UnityAds; "0", other numbers and non-numeric text
			// keep Admob.
			if(int.TryParse(configType,out intResult))
			{
				switch (intResult) 
				{
				//admob
				case 0:
					
					break;
				case 1:
					retType = ADSourceType.Facebook;
					break;
				case 2:
					retType = ADSourceType.UnityAds;
					break;
				default:
					break;
				}
			}
		}

		
		return retType;
	}

	public static string GetConfigADId()
	{
		return configAdId;
	}

	public static IEnumerator IGetRemoteConfigData()
	{
		// Ends without yielding, so a coroutine started on it completes immediately.
		yield break;
	}

	public enum ADSourceType
	{
		Admob,
		Facebook,
		UnityAds
	}

}
