/*
 * Unity component that serves as a lazily created singleton surviving scene loads, reporting the
 * ad banner's height on a 1280-pixel-tall reference scale and passing interstitial requests to
 * ZyManager.
 */
using System;
using UnityEngine;

public class ADManger : MonoBehaviour
{
	private bool IsInterstisialsAdReady;

	private static DateTime showDate = new DateTime(2014, 8, 18);

	private GoogleMobileAdBanner banner;

	private static ADManger _inter;

	public static int ADHight
	{
		get
		{
			// Reports 0 when no banner exists or it is not on screen.
			if (inter.banner == null)
			{
				return 0;
			}
			if (!inter.banner.IsOnScreen)
			{
				return 0;
			}
			// Rescales pixel height to a 1280-tall reference, e.g. a 100-pixel banner on a
			// 640-high screen gives 200.
			int height = inter.banner.height * 1280 / Screen.height;
			if (Application.platform == RuntimePlatform.IPhonePlayer && Screen.height != 1024)
			{
				height *= 2;
			}
			return height;
		}
	}

	public static string getAdmobBannerId
	{
		get
		{
			return "";
		}
	}

	public static ADManger inter
	{
		get
		{
			// First access builds a GameObject carrying this component, keeps it across scene
			// loads and caches it.
			if (_inter == null)
			{
				GameObject gameObject = new GameObject();
				gameObject.AddComponent<ADManger>();
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				_inter = gameObject.GetComponent<ADManger>();
			}
			return _inter;
		}
	}

	public static bool isShowDate
	{
		get
		{
			return false;
		}
	}

	private static bool remoteADUpdate;

	public void Init()
	{
		IsInterstisialsAdReady = true;
	}

	private void OnLevelWasLoaded()
	{
	}

	public static void ADInitLoadad()
	{
	}

	public static void ShowInterstitial()
	{
		ZyManager.FbAdNetworkShowAd();
	}

	public static void Hide()
	{
	}

	public static void Show()
	{
	}

	private void OnInterstisialsLoaded()
	{
		IsInterstisialsAdReady = true;
	}

	private void OnInterstisialsOpen()
	{
	}

	private void OnInterstisialsClose()
	{
	}
}
