/*
 * Drives the pre-race configuration screen: the chosen motorbike, the map picker, item purchases
 * and the start button. Update does a one-time setup each time the screen is entered, guarded by
 * the enter flag. After that it runs the typewriter reveal of the map description and refreshes
 * the gift label every frame. UIActive dispatches button clicks by GameObject name; it moves
 * sceneNum, unlocks maps, buys items or starts a race. UIStatusChange and the coroutines show and
 * hide the map and purchase panels with tweens. Static state in Config and GameStatus is shared
 * with other screens.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Relies on fixed child names in the NGUI hierarchy, looked up with FindChild; renaming a child in
/// the scene makes the matching lookup return null.
/// </summary>
public class ConfigureUI : MonoBehaviour {
		/// <summary>
		/// Index of the map currently shown in the picker. It starts from
		/// GameStatus.GetCurrentScene on entry and is kept between 0 and LoadSceneAmount, because
		/// initMap disables the arrow that would leave that range.
		/// </summary>
		private int sceneNum = 0;
		/// <summary>
		/// Number of description characters already revealed by TypewriterEffect; setting it to 0
		/// restarts the reveal.
		/// </summary>
		private int mOffset = 0;
		/// <summary>
		/// RealTime.time at which TypewriterEffect may reveal the next character.
		/// </summary>
		private float mNextChar = 0f;
		/// <summary>
		/// Serves as both the sprite name shown in the purchase dialog and the key that
		/// Dialog_Buy_Button maps to an ItemType.
		/// </summary>
		private string prop_name;
		private ItemModel aimModel;
		private ItemModel magneticModel;
		private ItemModel phantomModel;
		private ItemModel n2oModel;
		private ItemModel giftModel;
		private bool inputSelected = false;
		/// <summary>
		/// True means the next Update in configure mode rebuilds the whole screen; Back and Garage
		/// set it back to true so that every visit re-reads GameStatus.
		/// </summary>
		private bool enter = true;
		public GameObject windowsCenter;
		public GameObject title_scene;
		public GameObject cunfigure_scene;
		public GameObject chooseCar_scene;
		public GameObject props;
		public GameObject back;
		public GameObject map;
		public GameObject motoName_Label;
		public GameObject start_Button;
		public GameObject garage_Button;
		public GameObject dialog;
		public GameObject dialog_scene;
		public GameObject showcase;
 
		/// <summary>
		/// Label that shows the active gift bike or gift bonus; Update rewrites it every frame.
		/// </summary>
		public GameObject libaoLabel;

		/// <summary>
		/// Duration in seconds of every tween here, and also the delay used by waitAnim and
		/// waitSceneAnim, so hiding and showing stay in step with the animations.
		/// </summary>
		private float time = 0.5f;
		/// <summary>
		/// Full text being typed out. An empty value tells TypewriterEffect to take the label's
		/// current text as the target.
		/// </summary>
		private string mText = string.Empty;
		/// <summary>
		/// Reveal speed. Update sets it per language: 10 for "cn" and 30 for "en". Any other
		/// language keeps the last value.
		/// </summary>
		private int charsPerSecond = 10;
	
		// Use this for initialization
		void Start () {
		 
		}
		
		// Update is called once per frame
		void Update () {
					 // All work here is limited to configure mode, so the script sits idle while
					 // other screens are active.
					 if (Config.currentMode == SceneMode.ConfigureMode) {
								 // One-time setup for this visit. It fills the currency totals,
								 // the localized button texts, the bike name, the map, the five
								 // item panels and the showcase model, then starts the entry
								 // animation.
								 if (enter == true) {
											if (Config.language.Equals ("cn")) { 
													 charsPerSecond = 10;
											} else if (Config.language.Equals ("en")) {
													charsPerSecond = 30;
											}

						 
												 title_scene.transform.FindChild ("Bounty").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetTotalReward ().ToString ();
												 title_scene.transform.FindChild ("Gold").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetTotalGold ().ToString ();
												 title_scene.transform.FindChild ("Diamond").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetTotalJewel ().ToString ();
												 garage_Button.transform.FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_Garage;
												 start_Button.transform.FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_StartGame;

												 DataManger dataManger = DataManger.GetInstance ();
												 // Loads the bike record for the saved current bike
												 // id into the shared Config.motorModel, so other
												 // screens can read it.
												 Config.motorModel = dataManger.LoadMotoData (GameStatus.GetCurrentMoto ().ToString ());
												if (Config.language.Equals ("cn")) {
														 motoName_Label.transform.GetComponent<UILabel> ().text = Config.motorModel.GetMotoCNName ();
												} else {
														motoName_Label.transform.GetComponent<UILabel> ().text = Config.motorModel.GetMotoName ();
												}
												 // Clearing mText and mOffset before initMap makes
												 // the typewriter take the new description from the
												 // label later in this same Update, and type it out
												 // from the first character.
												 mOffset = 0;
												 mText = string.Empty;
												 sceneNum = GameStatus.GetCurrentScene (); 
												 initMap ();

												 // Each of the five item panels gets the same
												 // treatment: read the ItemModel, write the owned
												 // count into Props_Box, then let initProps fill the
												 // price, name and description.
												 aimModel = DataManger.GetInstance ().GetItemData (ItemType.Aim);
												 props.transform.FindChild ("Configure_Props_Bg").FindChild ("daodan").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Aim).ToString ();
												 initProps (aimModel, props.transform.FindChild ("Configure_Props_Bg").FindChild ("daodan"), props.transform.FindChild ("Configure_Props_Bg").FindChild ("daodan").FindChild ("Buy_Button1"));

												 magneticModel = DataManger.GetInstance ().GetItemData (ItemType.Magnetic);
												 props.transform.FindChild ("Configure_Props_Bg").FindChild ("xitieshi").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Magnetic).ToString ();
												 initProps (magneticModel, props.transform.FindChild ("Configure_Props_Bg").FindChild ("xitieshi"), props.transform.FindChild ("Configure_Props_Bg").FindChild ("xitieshi").FindChild ("Buy_Button2"));
						 
												 phantomModel = DataManger.GetInstance ().GetItemData (ItemType.Phantom);
												 props.transform.FindChild ("Configure_Props_Bg").FindChild ("yinshen").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Phantom).ToString ();
												 initProps (phantomModel, props.transform.FindChild ("Configure_Props_Bg").FindChild ("yinshen"), props.transform.FindChild ("Configure_Props_Bg").FindChild ("yinshen").FindChild ("Buy_Button3"));
						 
												 n2oModel = DataManger.GetInstance ().GetItemData (ItemType.N2o);
												 props.transform.FindChild ("Configure_Props_Bg").FindChild ("danqi").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.N2o).ToString ();
												 initProps (n2oModel, props.transform.FindChild ("Configure_Props_Bg").FindChild ("danqi"), props.transform.FindChild ("Configure_Props_Bg").FindChild ("danqi").FindChild ("Buy_Button4"));

												 giftModel = DataManger.GetInstance ().GetItemData (ItemType.Gas);
												 props.transform.FindChild ("Configure_Props_Bg").FindChild ("libao").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Gas).ToString ();
												 initProps (giftModel, props.transform.FindChild ("Configure_Props_Bg").FindChild ("libao"), props.transform.FindChild ("Configure_Props_Bg").FindChild ("libao").FindChild ("Buy_Button5"));
						 
												 // Hides all ten showcase models before one is
												 // re-enabled, so a model left on from an earlier
												 // visit never stays visible.
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_00").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_01").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_02").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_03").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_04").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_05").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_06").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_07").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_08").gameObject.SetActive (false);  
												 showcase.transform.FindChild ("zhuantai").FindChild ("M_09").gameObject.SetActive (false);  
												 // Bike n, for n from 1 to 8, shows model M_0(n-1);
												 // for example, bike 3 activates M_02.
												 switch (GameStatus.GetCurrentMoto ()) {
												 case 1:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_00").gameObject.SetActive (true);  
												 break;
												 case 2:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_01").gameObject.SetActive (true);  
												 break;
												 case 3:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_02").gameObject.SetActive (true);  
												 break;
												 case 4:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_03").gameObject.SetActive (true);  
												 break;
												 case 5:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_04").gameObject.SetActive (true);  
												 break;
												 case 6:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_05").gameObject.SetActive (true);  
												 break;
												 case 7:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_06").gameObject.SetActive (true);  
												 break;
												 case 8:
							showcase.transform.FindChild ("zhuantai").FindChild ("M_07").gameObject.SetActive (true);  
												 break;
												 }
						 
												 // enter is cleared after the animation starts, so
												 // the next frames skip the setup and only run the
												 // per-frame parts below.
												 enterAnim ();
												 enter = false;
						 
								 }
						 
				// The reveal runs only while the description label is active. Each frame it may
				// add at most one character.
				if (map.transform.FindChild ("MapDesc_Label").gameObject.activeSelf) {
					this.TypewriterEffect(map.transform.FindChild ("MapDesc_Label").GetComponent<UILabel>());
				}
						 // Runs every frame. A non-empty gift bike id from "2" to "8" shows the
						 // gift prefix plus that bike's name.
						 if(!GameStatus.GetLiBaoMoto().Equals(string.Empty)){
								switch(GameStatus.GetLiBaoMoto())
								{
									case "2": 
										libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Moto+StringConfig.Configure_Moto2;
										break;
									case "3": 
										libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Moto+StringConfig.Configure_Moto3;
										break;
									case "4": 
										libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Moto+StringConfig.Configure_Moto4;
										break;
									case "5": 
										libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Moto+StringConfig.Configure_Moto5;
										break;
									case "6": 
										libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Moto+StringConfig.Configure_Moto6;
										break;
									case "7": 
										libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Moto+StringConfig.Configure_Moto7;
										break;
									case "8": 
										libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Moto+StringConfig.Configure_Moto8;
										break;
								}
						 }
						 // A gift status of GoldAddition or DistanceAddition is checked after the
						 // bike text, so it overwrites that text when both are set.
						 if(!GameStatus.GetLiBaoStatus().Equals(string.Empty)){
							if(GameStatus.GetLiBaoStatus().Equals(ItemGift.GoldAddition.ToString())){
								libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Status+StringConfig.Configure_GoldAddition+"120%";
							}
							if(GameStatus.GetLiBaoStatus().Equals(ItemGift.DistanceAddition.ToString())){
								libaoLabel.GetComponent<UILabel>().text = StringConfig.Configure_LiBao_Status+StringConfig.Configure_DistanceAddition+"120%";
							}
						 }
				 }
		}
		
		/// <summary>
		/// Redraws the map picker for sceneNum: arrow availability at the two ends, thumbnail,
		/// localized name and description, and the lock overlay with its unlock costs.
		/// </summary>
		private void initMap(){
		
				 // Turns off both the arrow sprite and its BoxCollider at the lower bound, so the
				 // hidden button cannot be clicked either.
				 if (sceneNum == 0) {
						 map.transform.FindChild ("Map_Left_Button").GetChild (0).GetComponent<UISprite> ().enabled = (false);
						 map.transform.FindChild ("Map_Left_Button").GetComponent<BoxCollider> ().enabled = (false);
				 } else {
						 map.transform.FindChild ("Map_Left_Button").GetChild (0).GetComponent<UISprite> ().enabled = (true);
						 map.transform.FindChild ("Map_Left_Button").GetComponent<BoxCollider> ().enabled = (true);
				 }
				 // The upper bound is LoadSceneAmount itself, so the right arrow goes dead once
				 // sceneNum equals that count.
				 if (sceneNum == DataManger.GetInstance ().LoadSceneAmount ()) {
						 map.transform.FindChild ("Map_Right_Button").GetChild (0).GetComponent<UISprite> ().enabled = (false);
						 map.transform.FindChild ("Map_Right_Button").GetComponent<BoxCollider> ().enabled = (false);
				 } else {
						 map.transform.FindChild ("Map_Right_Button").GetChild (0).GetComponent<UISprite> ().enabled = (true);
						 map.transform.FindChild ("Map_Right_Button").GetComponent<BoxCollider> ().enabled = (true);
				 }
		
				 // Thumbnails are numbered from 1: sceneNum 0 uses "small_map1", and sceneNum 2
				 // uses "small_map3".
				 map.transform.FindChild ("Map_Box").FindChild ("Map_Bg").GetComponent<UISprite> ().spriteName = "small_map" + (sceneNum + 1);
				 SceneModel sceneData = DataManger.GetInstance ().GetSceneData (sceneNum.ToString ());
				if (Config.language.Equals("cn")) {
						map.transform.FindChild ("MapName_Label").GetComponent<UILabel> ().text = sceneData.scene_cnName;
						map.transform.FindChild ("MapDesc_Label").GetComponent<UILabel> ().text = sceneData.scene_cnDesc;
				}else{
						map.transform.FindChild ("MapName_Label").GetComponent<UILabel> ().text = sceneData.scene_name;
						map.transform.FindChild ("MapDesc_Label").GetComponent<UILabel> ().text = sceneData.scene_desc;
				}
				 // An unlocked map hides the lock background, the unlock button and the cost
				 // panel. A locked one shows them with localized texts.
				 if (GameStatus.GetCurrentSceneStatus (sceneNum)) {
								 map.transform.FindChild ("Map_Box").FindChild ("Map_Lock_Bg").gameObject.SetActive (false);
								 map.transform.FindChild ("UnLock_Button").gameObject.SetActive (false);
								 map.transform.FindChild ("UnLock_Desc").gameObject.SetActive (false);
				 } else {
								 map.transform.FindChild ("Map_Box").FindChild ("Map_Lock_Bg").gameObject.SetActive (true);
								 map.transform.FindChild ("UnLock_Button").gameObject.SetActive (true);
					map.transform.FindChild ("UnLock_Button").FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_Map_LockLabel;
								 map.transform.FindChild ("UnLock_Desc").gameObject.SetActive (true);
					map.transform.FindChild ("UnLock_Desc").FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_Map_LockRequireLabel;
								 // A cost of 0 hides its row, so a map that needs only reward
								 // shows no gold line, and the reverse.
								 if (sceneData.unlockGold == 0) {
												 map.transform.FindChild ("UnLock_Desc").FindChild ("Gold").gameObject.SetActive (false);
								 } else {
												 map.transform.FindChild ("UnLock_Desc").FindChild ("Gold").gameObject.SetActive (true);
												 map.transform.FindChild ("UnLock_Desc").FindChild ("Gold").FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_Usegold + sceneData.unlockGold;
								 }
								 if (sceneData.unlockReward == 0) {
												 map.transform.FindChild ("UnLock_Desc").FindChild ("Bounty").gameObject.SetActive (false);
								 } else {
												 map.transform.FindChild ("UnLock_Desc").FindChild ("Bounty").gameObject.SetActive (true);
												 map.transform.FindChild ("UnLock_Desc").FindChild ("Bounty").FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_UseReward + sceneData.unlockReward;
								 }
				 }
		 }
		
		/// <summary>
		/// Fills one item panel from its model. It writes the buy-button caption, the price and the
		/// localized name and description. The owned count is written by the caller.
		/// </summary>
		private void initProps(ItemModel itemModel,Transform transform,Transform button)
		{
				button.FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_Props_Buy;
				transform.FindChild ("Props_Gold_Bg").FindChild ("Label").GetComponent<UILabel> ().text = itemModel.item_price.ToString ();
				if (Config.language.Equals ("cn")) {
						transform.FindChild ("Name_Label").GetComponent<UILabel> ().text = itemModel.item_cnName;
						transform.FindChild ("Desc_Label").GetComponent<UILabel> ().text = itemModel.item_cnDesc;
				} else {
						transform.FindChild ("Name_Label").GetComponent<UILabel> ().text = itemModel.item_name;
						transform.FindChild ("Desc_Label").GetComponent<UILabel> ().text = itemModel.item_desc;
				}
		}
		
		/// <summary>
		/// Re-reads the owned count of all five items from GameStatus into their panel labels,
		/// using the same panel paths as Update.
		/// </summary>
		private void RefreshItemNum()
		{
				 props.transform.FindChild ("Configure_Props_Bg").FindChild ("daodan").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Aim).ToString ();
				 props.transform.FindChild ("Configure_Props_Bg").FindChild ("xitieshi").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Magnetic).ToString ();
				 props.transform.FindChild ("Configure_Props_Bg").FindChild ("yinshen").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Phantom).ToString ();
				 props.transform.FindChild ("Configure_Props_Bg").FindChild ("danqi").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.N2o).ToString ();
				 props.transform.FindChild ("Configure_Props_Bg").FindChild ("libao").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Gas).ToString ();
		}
		
		/// <summary>
		/// Click handler that takes the pressed button object and branches on its GameObject name.
		/// </summary>
		private void UIActive(GameObject menuButton)
		{
				 // While Config.payDialogShow is set, every button on this screen is ignored.
				 if (Config.payDialogShow) {
								 return;
				 }
				 if (Config.currentMode == SceneMode.ConfigureMode) {
					switch (menuButton.name) {
					case "Back_Button":
								 // Moves the back button up to y 475, the opposite of enterAnim's
								 // move to 370.
								 TweenPosition.Begin (back, time, new Vector3 (-590f, 475f, 0f));
								 UIStatusChange (true, false, false);
								 outAnim ();
								 // Setting enter before leaving makes the next visit redo the full
								 // setup in Update.
								 enter = true;
								 windowsCenter.SetActive (true);
								 Config.currentMode = SceneMode.HomePageMode;
					break;
					case "Configure_Garage_Button":
								 outAnim ();
								 enter = true;
								 chooseCar_scene.SetActive (true);
								 Config.currentMode = SceneMode.ChooseCarMode;
					break;
					case "Map_Left_Button":
								 // The arrows are only clickable inside the valid range, so this
								 // step stays within bounds. The saved current scene changes only
								 // when the newly shown map is unlocked.
								 sceneNum--;
								 map.transform.FindChild ("Map_Box").FindChild ("Map_Bg").GetComponent<UISprite> ().spriteName = "small_map" + (sceneNum + 1);
								 mOffset = 0;
								 if (GameStatus.GetCurrentSceneStatus (sceneNum)) {
									 GameStatus.SetCurrentScene (sceneNum);
								 }
								 initMap ();
					 			// Stores the fresh description that initMap just wrote as the
					 			// typewriter target. With mOffset reset to 0, the reveal restarts
					 			// for the new map.
					 			mText =((GameObject)map.transform.FindChild("MapDesc_Label").gameObject).GetComponent<UILabel>().text;
					break;
					case "Map_Right_Button":
								 sceneNum++;
								 map.transform.FindChild ("Map_Box").FindChild ("Map_Bg").GetComponent<UISprite> ().spriteName = "small_map" + (sceneNum + 1);
								 mOffset = 0;
								 if (GameStatus.GetCurrentSceneStatus (sceneNum)) {
									 GameStatus.SetCurrentScene (sceneNum);
								 }
								 initMap ();
					 			mText =((GameObject)map.transform.FindChild("MapDesc_Label").gameObject).GetComponent<UILabel>().text;
					break;
					case "Configure_Go_Button":
						 // Racing needs the displayed map to be unlocked. Any unlocked map has
						 // already been saved as the current scene, on entry, when browsing or
						 // when unlocking, so GetCurrentScene below matches sceneNum.
						 if (GameStatus.GetCurrentSceneStatus (sceneNum)) {
						 		 // A pending gift bike replaces the current bike for this race.
						 		 // The previous bike id is saved with SetBeforeMoto first so it
						 		 // can be restored.
						 		 if(!GameStatus.GetLiBaoMoto().Equals(string.Empty)){
								 	int currentMoto = GameStatus.GetCurrentMoto();
									GameStatus.SetBeforeMoto(currentMoto.ToString());
									GameStatus.SetCurrentMoto(int.Parse(GameStatus.GetLiBaoMoto()));
								 }
								 // The rest of this method still runs after this call and sets the
								 // static scene name, road index and direction values.
								 Application.LoadLevel ("Loading");		
								 int currentScene = GameStatus.GetCurrentScene();
								 switch (currentScene) {
											 // Maps 0 to 2 load Scene1 to Scene3 with road index 0
											 // to 2 and normal direction.
											 case 0:
												 Config.sceneName = "Scene1";
												 RoadManager.roadIndex = 0;
												 Config.isRetrograde = false;
												 break;
											case 1:
												 Config.sceneName = "Scene2";
												 RoadManager.roadIndex = 1;
												 Config.isRetrograde = false;
												 break;
											 case 2:
												 Config.sceneName = "Scene3";
												 RoadManager.roadIndex = 2;
												 Config.isRetrograde = false;
												 break;
											 // Map 3 picks one level at random from Scene1 plus
											 // Scene2 and Scene3 if they are unlocked, then runs
											 // it in reverse. For example, with only map 1
											 // unlocked the list is {Scene1, Scene2}, and
											 // Random.Range(0, 2) returns 0 or 1.
											 case 3:
											 bool scene2 = GameStatus.GetCurrentSceneStatus (1);
											 bool scene3 = GameStatus.GetCurrentSceneStatus (2);
											 List<string> SceneArray = new List<string>();
											 SceneArray.Add("Scene1");
											 if(scene2){SceneArray.Add("Scene2");}
											 if(scene3){SceneArray.Add("Scene3");}
											 Application.LoadLevel ("Loading");
											 Config.sceneName = SceneArray[UnityEngine.Random.Range(0,SceneArray.Count)];
											 // Derives the road index from the randomly chosen
											 // level name, so the road matches the loaded level.
											 switch(Config.sceneName)
											 {
												 case "Scene1":
													 RoadManager.roadIndex = 0;
													 break;
												case "Scene2":
													 RoadManager.roadIndex = 1;
													 break;
												 case "Scene3":
													 RoadManager.roadIndex = 2;
													 break;
											 }
											 Config.isRetrograde = true;
											 break;
								 }
								 Config.currentMode = SceneMode.GamePlayMode;
									Config.gameMode = GameMode.NormalMode.ToString ();
						 } else {
								 // A locked map shows the locked-scene message instead of
								 // starting.
								 DialogUI dialog_ui = ((GameObject)dialog.gameObject).GetComponent<DialogUI> ();
								 dialog_ui.ShowDialogUI (StringConfig.Dialog_Scene_Locked);
						 }
					break;
					// Both currency add buttons only hide the map panel here.
					case "Gold_Add_Button":
								 UIStatusChange (false, true, false);
					break;
					case "Diamond_Add_Button":
								 UIStatusChange (false, true, false);
					break;
					case "Rechargeback_Button":
								 UIStatusChange (true, false, false);
					break;
					case "UnLock_Button":
								 // Unlocking needs both totals to reach their thresholds, but only
								 // gold is passed to ChangeCurrentGold. The reward total is
								 // compared and never changed here.
								 SceneModel sceneData = DataManger.GetInstance ().GetSceneData (sceneNum.ToString ());
								 if (sceneData.unlockReward <= GameStatus.GetTotalReward ()) {
												 if (sceneData.unlockGold <= GameStatus.GetTotalGold ()) {
																 // On success the map is unlocked and made current,
																 // the lock overlay is hidden and the gold label is
																 // refreshed. The map texts need no redraw.
																 GameStatus.ChangeCurrentGold (sceneData.unlockGold, false);
																 GameStatus.UnLockScene (sceneNum);
																 GameStatus.SetCurrentScene (sceneNum);
																 map.transform.FindChild ("Map_Box").FindChild ("Map_Lock_Bg").gameObject.SetActive (false);
																 map.transform.FindChild ("UnLock_Button").gameObject.SetActive (false);
																 map.transform.FindChild ("UnLock_Desc").gameObject.SetActive (false);
																 title_scene.transform.FindChild ("Gold").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetTotalGold ().ToString ();
																 DialogUI dialog_ui = ((GameObject)dialog.gameObject).GetComponent<DialogUI> ();
																 dialog_ui.ShowDialogUI (StringConfig.Dialog_UnLock_Success);
												 } else {
																 DialogUI dialog_ui = ((GameObject)dialog.gameObject).GetComponent<DialogUI> ();
																 dialog_ui.ShowDialogUI (StringConfig.Dialog_Balance_Gold);
												 }
								 } else {
												DialogUI dialog_ui = ((GameObject)dialog.gameObject).GetComponent<DialogUI> ();
												 dialog_ui.ShowDialogUI (StringConfig.Dialog_Balance_Bounty);
								 }
					break;
					// The five buy buttons each start a store payment for their gift type. The
					// resulting counts are not updated here.
					case "Buy_Button1":
								PaymentManger.GetInstance ().StorePayment (PaymentItemType.AimGift);
					break;
					case "Buy_Button2":
								PaymentManger.GetInstance ().StorePayment (PaymentItemType.MagneticGift);
					break;
					case "Buy_Button3":
								PaymentManger.GetInstance ().StorePayment (PaymentItemType.GhostGift);
					break;
					case "Buy_Button4":
								PaymentManger.GetInstance ().StorePayment (PaymentItemType.N2oGift);
					break;
					case "Buy_Button5":
								PaymentManger.GetInstance ().StorePayment (PaymentItemType.OilGift);
					break;
					// Decreases the purchase quantity unless it is already "1", so it never goes
					// below 1. int.Parse throws if the input holds non-numeric text.
					case "Dialog_Left_Button":
								 if (!dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value.Equals ("1")) {
												 dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value = (int.Parse (dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value) - 1).ToString ();
								 }
								 // Turns the price red when the amount in Dialog_Gold_Num is more
								 // than the gold owned, and white otherwise.
								 if (int.Parse(dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().text) > GameStatus.GetTotalGold ()) {
												 dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().color = Color.red;
								 } else {
												 dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().color = Color.white;
								 }
					break;
					case "Dialog_Right_Button":
								 // Increases the purchase quantity unless it is already "99", so
								 // the arrows keep it between 1 and 99.
								 if (!dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value.Equals ("99")) {
												 dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value = (int.Parse (dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value) + 1).ToString ();
								 }
								 if (int.Parse(dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().text) > GameStatus.GetTotalGold ()) {
												 dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().color = Color.red;
								 } else {
												 dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().color = Color.white;
								 }
					break;
					case "Dialog_Back_Button":
								 UIStatusChange (true, false, false);
					break;
					case "Dialog_Buy_Button":
								 // The purchase goes through only if the price label's amount is
								 // within the gold owned. That amount is then charged and the
								 // title gold label is refreshed.
								 if (int.Parse(dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().text) <= GameStatus.GetTotalGold ()) {
												 GameStatus.ChangeCurrentGold (int.Parse (dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().text), false);
												 title_scene.transform.FindChild ("Gold").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetTotalGold ().ToString ();
												 // Keys map to panels by name: "citie" updates the
												 // "xitieshi" panel and "wudi" updates "yinshen". The
												 // other three keys share the panel's name.
												 switch (prop_name) {
															case "daodan":
																 GameStatus.AddItemNum (ItemType.Aim, int.Parse (dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value));
																 props.transform.FindChild ("Configure_Props_Bg").FindChild ("daodan").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Aim).ToString ();
																break;
															case "citie":
																 GameStatus.AddItemNum (ItemType.Magnetic, int.Parse (dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value));
																 props.transform.FindChild ("Configure_Props_Bg").FindChild ("xitieshi").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Magnetic).ToString ();
																break;
															case "wudi":
																 GameStatus.AddItemNum (ItemType.Phantom, int.Parse (dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value));
																 props.transform.FindChild ("Configure_Props_Bg").FindChild ("yinshen").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Phantom).ToString ();
																break;
															case "danqi":
																 GameStatus.AddItemNum (ItemType.N2o, int.Parse (dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value));
																 props.transform.FindChild ("Configure_Props_Bg").FindChild ("danqi").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.N2o).ToString ();
																break;
															case "libao":
																GameStatus.AddItemNum (ItemType.Gas, int.Parse (dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value));
																props.transform.FindChild ("Configure_Props_Bg").FindChild ("libao").FindChild ("Props_Box").FindChild ("Label").GetComponent<UILabel> ().text = GameStatus.GetItemNum (ItemType.Gas).ToString ();
																break;
												 }
												 // Success closes the dialog and brings back the map.
												 UIStatusChange (true, false, false);
								 } else {
												 // Not enough gold keeps the dialog open and shows
												 // the gold-balance message.
												 UIStatusChange (false, true, false);
												 DialogUI dialog_ui = ((GameObject)dialog.gameObject).GetComponent<DialogUI> ();
												 dialog_ui.ShowDialogUI (StringConfig.Dialog_Balance_Gold);
								 }
					break;
				}
		 }
	}
		
	/// <summary>
	/// Shows or hides the map and the purchase dialog. Passing true schedules a delayed slide-in or
	/// scale-in. Passing false starts the exit tween and deactivates the object once it finishes.
	/// </summary>
	private void UIStatusChange(bool Map,bool Recharge,bool Dialog_Scene){
		if (Map) {
					// Only an inactive map is scheduled to return, so a map already on screen is
					// not animated twice.
					if (!map.activeSelf) {
						StartCoroutine(waitSceneAnim("map"));
					}
		}else{
					// Slides the map off to the left, to x -1060, the same off-screen spot that
					// enterAnim and outAnim use.
					TweenPosition.Begin (map, time, new Vector3 (-1060f, 65.58f, 0f));
					StartCoroutine (waitAnim (map));
		}
		// Opening the dialog resets it: captions, the item sprite taken from prop_name, a quantity
		// of 1 and the price colour checked against the gold owned.
		if (Dialog_Scene) {
					dialog_scene.transform.FindChild ("Dialog_Props_Num_Label").GetComponent<UILabel> ().text = StringConfig.PropsDialog_Num;
					dialog_scene.transform.FindChild ("Dialog_Props").GetComponent<UISprite> ().spriteName = prop_name;
					dialog_scene.transform.FindChild ("Dialog_Buy_Button").FindChild ("Label").GetComponent<UILabel> ().text = StringConfig.Configure_Props_Buy;
					dialog_scene.transform.FindChild ("Input").GetComponent<UIInput> ().value = 1.ToString ();
					if (int.Parse(dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().text) > GameStatus.GetTotalGold ()) {
									 dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().color = Color.red;
					} else {
									 dialog_scene.transform.FindChild ("Dialog_Gold_Num").GetComponent<UILabel> ().color = Color.white;
					}
					if (!dialog_scene.activeSelf) {
						StartCoroutine(waitSceneAnim("dialog_scene"));
					}
					}else{
						// Closing the dialog shrinks it to zero scale and then deactivates it
						// after the tween time.
						TweenScale.Begin (dialog_scene, time, new Vector3 (0f, 0f, 0f));
						StartCoroutine (waitAnim (dialog_scene));
					}
		}
		
	/// <summary>
	/// Waits one tween duration and then activates and animates the named panel in. Because of the
	/// delay, a hide started in the same call can finish first.
	/// </summary>
	private IEnumerator waitSceneAnim(string scene){
				yield return new WaitForSeconds (time);
				switch (scene) {
					case "map":
					map.SetActive(true);
					// Brings the map back to its on-screen x of -278.4, the same target that
					// enterAnim uses.
					TweenPosition.Begin (map, time, new Vector3 (-278.4f, 65.58f, 0f));
					break;
					case "recharge":
					break;
					case "dialog_scene":
						dialog_scene.SetActive(true);
						TweenScale.Begin (dialog_scene, time, new Vector3 (1f, 1f, 1f));
						break;
				}
		}
		
		/// <summary>
		/// Entry animation: lowers the back button, fades the bike name and both buttons to full
		/// alpha, and slides the props and map panels in.
		/// </summary>
		private void enterAnim(){
			 	TweenPosition.Begin (back, time, new Vector3 (-590f, 370f, 0f));  
			 
				TweenColor.Begin (motoName_Label, time, new Color (1.0f, 1.0f, 1.0f, 1f)); 
				TweenColor.Begin (start_Button.transform.FindChild ("Background").gameObject, time, new Color (1.0f, 1.0f, 1.0f, 1f)); 
				TweenColor.Begin (start_Button.transform.FindChild ("Label").gameObject, time, new Color (1.0f, 1.0f, 1.0f, 1f)); 
				TweenColor.Begin (garage_Button, time, new Color (1.0f, 1.0f, 1.0f, 1f)); 
				TweenColor.Begin (garage_Button.transform.FindChild ("Label").gameObject, time, new Color (1.0f, 1.0f, 1.0f, 1f)); 
				// beforePosition first snaps each panel to its off-screen start, so the slide
				// always starts from the same place even if an earlier tween stopped partway.
				TweenPosition.Begin (beforePosition(props,0f,-500f,0f), time, new Vector3 (0f, -350f, 0f));
				TweenPosition.Begin (beforePosition(map,-1060f,65.58f,0f), time, new Vector3 (-278.4f, 65.58f, 0f));
		}
			
		/// <summary>
		/// Exit animation, the reverse of enterAnim: it fades to alpha 0, slides both panels off
		/// and deactivates the whole configure screen after the tween time.
		/// </summary>
		private void outAnim(){
				TweenColor.Begin (motoName_Label, time, new Color (1.0f, 1.0f, 1.0f, 0f)); 
				TweenColor.Begin (start_Button.transform.FindChild ("Background").gameObject, time, new Color (1.0f, 1.0f, 1.0f, 0f)); 
				TweenColor.Begin (start_Button.transform.FindChild ("Label").gameObject, time, new Color (1.0f, 1.0f, 1.0f, 0f)); 
				TweenColor.Begin (garage_Button, time, new Color (1.0f, 1.0f, 1.0f, 0f)); 
				TweenColor.Begin (garage_Button.transform.FindChild ("Label").gameObject, time, new Color (1.0f, 1.0f, 1.0f, 0f)); 
				TweenPosition.Begin (props, time, new Vector3 (0f, -500f, 0f));
				TweenPosition.Begin (map, time, new Vector3 (-1060f, 65.58f, 0f));
				StartCoroutine (waitAnim (cunfigure_scene));
	  }
		
		/// <summary>
		/// Deactivates the object after one tween duration, so the exit animation is visible before
		/// the object disappears.
		/// </summary>
		private IEnumerator waitAnim(GameObject obj){ 
				yield return new WaitForSeconds (time); 
				obj.SetActive(false);
		}
		
		/// <summary>
		/// Sets the local position right away and returns the same object, so the call can be
		/// nested as a tween target.
		/// </summary>
		private GameObject beforePosition(GameObject oj,float x,float y,float z) { 
				Transform localPos = oj.transform;
				localPos.localPosition = new Vector3(x,y,z);
				return oj;
		}
		
		/// <summary>
		/// Sets the local rotation from Euler angles and returns the same object, matching
		/// beforePosition.
		/// </summary>
		private GameObject beforeRotation(GameObject oj,float x,float y,float z) { 
				oj.transform.localRotation=Quaternion.Euler(x,y,z);
				return oj;
		}
		
	 /// <summary>
	 /// Reveals mText one character per call once RealTime.time reaches mNextChar. At 10 characters
	 /// per second each step waits 0.1 s. After '.', '!', '?' or a newline the wait is four times
	 /// longer, for example 0.4 s. It stops when mOffset reaches the text length.
	 /// </summary>
	 private void TypewriterEffect (UILabel mLabel){
				if (mText.Equals (string.Empty)) {
						 mText = mLabel.text;
				}
				if (mOffset < mText.Length && mNextChar <= RealTime.time)
				{
					// Clamping to at least 1 guards the division below against zero or a negative
					// rate.
					charsPerSecond = Mathf.Max(1, charsPerSecond);
					float delay = 1f / charsPerSecond;
					char c = mText[mOffset];
					if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
					mNextChar = RealTime.time + delay;
					// The label holds only the revealed prefix, so mText must hold the full text.
					// Capturing from the label mid-reveal would capture a shortened string.
					mLabel.text = mText.Substring(0, ++mOffset);
				}
			}
	}
