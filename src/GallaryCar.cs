/*
 * Drives one clickable car-gallery button, whose cargallary role picks its action: next, previous,
 * buy, select or back. Every instance shares the static cur_car index. Unlocks are stored in
 * PlayerPrefs keys "car_N" and the balance in "coins". Pressing the button swaps car_texture to
 * its pressed look, and releasing it runs the buttonAction coroutine. That coroutine moves through
 * car_tex, shows or hides the lock, price and next overlays, deducts coins on purchase, or sets
 * the Horse_Run level flags and loads a scene.
 */
using UnityEngine;
using System.Collections;

public class GallaryCar : MonoBehaviour {
	
/// <summary>
/// Chooses which switch branch runs in buttonAction; Start resets cur_car only on the CAR_NEXT
/// instance.
/// </summary>
public CAR_GALLARY cargallary = CAR_GALLARY.CAR_NEXT;	
public GUITexture car_gallery;
public Texture2D[] car_tex;
/// <summary>
/// Index 0 is the normal button look and index 1 the pressed look.
/// </summary>
public Texture2D[] car_tex2d;	
public GUITexture car_texture;
public GUITexture lock_texture;
public GUITexture buy_texture;	
public GUITexture next_texture;
public GUITexture next_texture_dis;	
/// <summary>
/// Static, so the next, previous, buy and select buttons all act on the same displayed car.
/// </summary>
public static int cur_car;
public GUIText coins;	
public static int total_coins;	
public GUITexture car_coins;	
public AudioClip Sound;	
public static bool is_car_unlock;
public StartUpSoundController_Script startUpSoundController;
	
	
	void Start () {
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setMenuGallery");
			
		if(cargallary==CAR_GALLARY.CAR_NEXT)
		cur_car =0;
		
		PlayerPrefs.SetInt("scene",cur_car);
		
		// Each Start overwrites the stored balance with 20000.
		PlayerPrefs.SetInt("coins",20000);
		
		// Car 0 is always marked unlocked, so the check below hides its lock and price overlays.
		PlayerPrefs.SetInt("car_0",1);
		
		if(PlayerPrefs.GetInt("car_"+cur_car)==1)
		{
			car_coins.gameObject.SetActive(false);
			
			lock_texture.gameObject.SetActive(false);
		}
	}

	void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
		  	if(Input.GetKeyUp(KeyCode.Escape))
		     Application.LoadLevel("MenuScene");
			}
		
		// Copies the saved balance into the static total_coins every frame.
		total_coins = PlayerPrefs.GetInt("coins");
	}
	
	void OnMouseDown() {
		car_texture.texture = car_tex2d[1];
	}
	
	/// <summary>
	/// Restores the normal look when the pointer leaves while pressed, so no action runs.
	/// </summary>
	void OnMouseExit() {
		car_texture.texture = car_tex2d[0];
	}
	
	void OnMouseUp()
	{
		// A coroutine is needed because the buy branch may yield on WaitForSeconds.
		StartCoroutine(buttonAction());
		car_texture.texture = car_tex2d[0];
	}
	
	IEnumerator buttonAction()
	{
		
		switch (cargallary)
		{
		
		case CAR_GALLARY.CAR_NEXT:
					
			startUpSoundController.SendMessage("playButtonSound");
				
			// Keeps the index inside car_tex; with 5 textures Next stops at index 4, and further
			// presses only play the sound.
			if(cur_car < car_tex.Length-1)
			{
				
			cur_car++;
			Debug.Log("p2 = "+cur_car);
			
			car_gallery.texture = car_tex[cur_car];
								
			// An unlocked car becomes the saved "car" choice and enables the next button. A locked
			// one shows the lock and price and swaps in the disabled next texture.
			if(PlayerPrefs.GetInt("car_"+cur_car)==1)
			{				
				is_car_unlock = true;
				
				PlayerPrefs.SetInt("car",cur_car);
				
				next_texture.gameObject.SetActive(true);
				
				next_texture_dis.gameObject.SetActive(false);
				
				lock_texture.gameObject.SetActive(false);
				
				car_coins.gameObject.SetActive(false);
				
			}
				else
			{
				
				is_car_unlock = false;
				
				lock_texture.gameObject.SetActive(true);
				
				car_coins.gameObject.SetActive(true);
				
				next_texture.gameObject.SetActive(false);
				
				next_texture_dis.gameObject.SetActive(true);
				
			}
			
						
			 }
			
			break;
		
				
		case CAR_GALLARY.CAR_PREV:						
			
			startUpSoundController.SendMessage("playButtonSound");
			
			// Previous stops at index 0.
			if(cur_car >0)
			{
			cur_car--;
			
			car_gallery.texture = car_tex[cur_car];
				
			Debug.Log("p2"+cur_car);

			if(PlayerPrefs.GetInt("car_"+cur_car)==1)
			{
				
				is_car_unlock = true;
				
				next_texture.gameObject.SetActive(true);
				
				next_texture_dis.gameObject.SetActive(false);
				
				PlayerPrefs.SetInt("car",cur_car);
				
				lock_texture.gameObject.SetActive(false);					
				
				car_coins.gameObject.SetActive(false);
				
			}
				else
			{
				is_car_unlock = false;
				
				next_texture.gameObject.SetActive(false);
				
				next_texture_dis.gameObject.SetActive(true);
				
				lock_texture.gameObject.SetActive(true);
				
				car_coins.gameObject.SetActive(true);
				
			}
				
			}
			break;	
			
			
			
		// Prices by index: 1 and 2 cost 10000, 3 costs 30000 and 4 costs 40000; any other index
		// does nothing. With 20000 coins, buying car 1 saves 10000 and unlocks it.
		case CAR_GALLARY.CAR_BUY:
			
			 		
			total_coins = PlayerPrefs.GetInt("coins");
			
			
			if(cur_car == 1)
			{
				if(total_coins >= 10000)
				{
				total_coins -=10000;			   
								
				PlayerPrefs.SetInt("car_"+cur_car,1);
					
				PlayerPrefs.SetInt("coins",total_coins);
				
				PlayerPrefs.SetInt("car",cur_car);
				
				next_texture.gameObject.SetActive(true);
				
				next_texture_dis.gameObject.SetActive(false);
				
				lock_texture.gameObject.SetActive(false);
				
				car_coins.gameObject.SetActive(false);
				
				}

				else
				
				yield return new WaitForSeconds(2);
				
			}
			else if(cur_car == 2)
			{
				if(total_coins >= 10000)
				{
				total_coins -=10000;
			   
				PlayerPrefs.SetInt("car_"+cur_car,1);
				
				PlayerPrefs.SetInt("coins",total_coins);
				
				PlayerPrefs.SetInt("car",cur_car);
				
				next_texture.gameObject.SetActive(true);
				
				next_texture_dis.gameObject.SetActive(false);
					
				PlayerPrefs.SetInt("car",cur_car);
				
				lock_texture.gameObject.SetActive(false);
				
				car_coins.gameObject.SetActive(false);
					
				}
				else
				
				yield return new WaitForSeconds(2);				
			}
			
			else if(cur_car == 3)
			{
				if(total_coins >= 30000)
				{
				total_coins -=30000;
			    
				PlayerPrefs.SetInt("car_"+cur_car,1);
			   
				PlayerPrefs.SetInt("coins",total_coins);
				
				PlayerPrefs.SetInt("car",cur_car);
				
				next_texture.gameObject.SetActive(true);
				
				next_texture_dis.gameObject.SetActive(false);
				
				lock_texture.gameObject.SetActive(false);
				
				car_coins.gameObject.SetActive(false);
				
				}
				
				else
				
				yield return new WaitForSeconds(2);	
			}
		
			
			
			else if(cur_car == 4)
			{
				if(total_coins >= 40000)
				{
				total_coins -=40000;
				
				PlayerPrefs.SetInt("car_"+cur_car,1);
				
				PlayerPrefs.SetInt("coins",total_coins);
				
				PlayerPrefs.SetInt("car",cur_car);
				
				next_texture.gameObject.SetActive(true);
				
				next_texture_dis.gameObject.SetActive(false);
				
				lock_texture.gameObject.SetActive(false);
				
				car_coins.gameObject.SetActive(false);
				
				}
				
				else
				
				yield return new WaitForSeconds(2);	
			}
			
			break;
						
			
		case CAR_GALLARY.CAR_SELECT:
		  
			
		// Maps car indices 0 to 3 onto exactly one Horse_Run level flag; any other index leaves
		// the flags as they were.
		if(cur_car==0)
			{
			Horse_Run.isLevel1 = true;
			Horse_Run.isLevel2 = false;
			Horse_Run.isLevel3 = false;
			Horse_Run.isLevel4 = false;
			}
		else if(cur_car==1)
			{
			Horse_Run.isLevel1 = false;
			Horse_Run.isLevel2 = true;
			Horse_Run.isLevel3 = false;
			Horse_Run.isLevel4 = false;
			}
		else if(cur_car==2)
			{
			Horse_Run.isLevel1 = false;
			Horse_Run.isLevel2 = false;
			Horse_Run.isLevel3 = true;
			Horse_Run.isLevel4 = false;
			}
		else if(cur_car==3)
			{
			Horse_Run.isLevel1 = false;
			Horse_Run.isLevel2 = false;
			Horse_Run.isLevel3 = false;
			Horse_Run.isLevel4 = true;
			}
			
			startUpSoundController.SendMessage("setGamePlayBGMusicPause");
			
			startUpSoundController.SendMessage("playButtonSound");
			
			// The load is started and not awaited, so the coroutine ends at once.
			Application.LoadLevelAsync("GamePlayScene");
		
			break;
			
			
		case CAR_GALLARY.CAR_Back:
		  
			
			startUpSoundController.SendMessage("playButtonSound");
			
			Application.LoadLevel("MainMenu_3D_Scene");
			
			break;
			
		}
	   
	}
	
	/// <summary>
	/// Returns true only on the Android or iPhone player.
	/// </summary>
	public bool IsMobile () {
		var mobile = (Application.platform == RuntimePlatform.Android);
		if (!mobile) {
			mobile = (Application.platform == RuntimePlatform.IPhonePlayer);
		}
		return mobile;
	}		
}
