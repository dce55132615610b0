/*
 * Stretches the UI root horizontally in Awake to fit a fixed list of screen resolutions, leaving
 * the Y and Z scale at 1.
 */
using UnityEngine;

public class AdapScreen : MonoBehaviour

{

public Transform UI;
public Transform Point;  //arrow point
public Transform Luosi;  //drawback edge

	
		
		// Use this for initialization
		void Awake ()
		{
				// Each check needs an exact width and height match, and no two listed pairs are
				// the same, so at most one applies. Any other size, including a listed one turned
				// to portrait, keeps the scale set in the scene.
				if (Screen.width==800&& Screen.height==480) 
				{
				UI.localScale=new Vector3(1.12f,1f,1f);
			
				}

				if (Screen.width==854&& Screen.height==480) 
				{
					UI.localScale=new Vector3(1.2f,1f,1f);
				
				}

				if (Screen.width==960 && Screen.height==540) 
				{
				UI.localScale=new Vector3(1.18f,1f,1f);
			
				}

				if(Screen.width==1024 && Screen.height==600) 
				{
						
						UI.localScale=new Vector3(1.15f,1f,1f);

				}

				if(Screen.width==1280 && Screen.height==800)
				{
				
						UI.localScale=new Vector3(1.08f,1f,1f);

				}

				if(Screen.width==1280 && Screen.height==720)  //xiaomi2
				{

						UI.localScale=new Vector3(1.19f,1f,1f);

				}

				if(Screen.width==1920 && Screen.height==1080)   //galaxys4, HTC One
				{
	
						UI.localScale=new Vector3(1.2f,1f,1f);

				}

				// This resolution matches but sets nothing, so it keeps the scene's scale.
				if(Screen.width==960 && Screen.height==640)    //iphone4, iphone4s
				{
			
				}

				if(Screen.width==1136 && Screen.height==640)   //iphone5, 
				{

						UI.localScale=new Vector3(1.2f,1f,1f);

				}

				if(Screen.width==1024 && Screen.height==768)  //ipad3,ipad4
				{

						UI.localScale=new Vector3(0.9f,1f,1f);

				}

				if(Screen.width==2048 && Screen.height==1536) //ipad air
				{
			
UI.localScale=new Vector3(0.9f,1f,1f);

				}
		}
}
