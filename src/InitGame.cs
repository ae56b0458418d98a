/*
 * Runs startup initialisation calls in Awake, then loads the "Start" scene, drawing a "Loading..."
 * box across the screen's lower half meanwhile.
 */
using UnityEngine;

public class InitGame : MonoBehaviour {
	
	void Awake()
	{
		ZyManager.InitZYCrossPromotion ();
		PlayerDate.Load ();
		ADManger.inter.Init ();
		LoadAd_LoadStart();

	}
	
	void  LoadAd_LoadStart()
	{   
		Application.LoadLevel("Start");
	}
	
	void OnGUI () {
		GUI.Box(   new Rect(0,Screen.height/2,Screen.width,Screen.height/2),"Loading..." );
		
	}
	

}
