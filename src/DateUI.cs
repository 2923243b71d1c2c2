/*
 * Shows today's mission in a panel and lets the player claim its reward. Update does nothing until
 * Config.date_enter is set. Then it loads today's mission from GameStatus and fills in the title,
 * the reward icon and amount, the description, and the progress. It also picks which claim control
 * to show, then clears the flag. UIActive handles the claim: it grants the reward, updates the
 * totals in title_scene, and sets the flag again so the panel redraws. missionModel links the two,
 * since UIActive reads what the last refresh loaded.
 */
using UnityEngine;

public class DateUI : MonoBehaviour {
	public GameObject title_Label;
	public GameObject reward_Label,reward_Sprite;
	public GameObject desc_Label;
	public GameObject progressBar,progress_Label;
	public GameObject receive_Button,receive_Label;
	
	public GameObject title_scene;
	
	/// <summary>
	/// Set only in Update's refresh, so a claim in UIActive needs at least one refresh to have run
	/// first.
	/// </summary>
	private MissionModel missionModel;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// One-shot trigger: it is cleared at the end of this block and set again by UIActive after
		// a claim.
		if (Config.date_enter) {
			missionModel = GameStatus.GetToDayMission(DataManger.GetInstance());
			
			bool isComplete=false;
			
			title_Label.transform.GetComponent<UILabel>().text=StringConfig.Date_Title_Label;
			reward_Label.transform.GetComponent<UILabel>().text=StringConfig.Date_Reward_Label;
			
			// A nonzero rewardReward wins and shows the bounty icon with that amount. Otherwise
			// the diamond icon shows rewardJewel, e.g. rewardReward 0 and rewardJewel 5 show a
			// diamond with "5".
			if (missionModel.rewardReward!=0) {
				reward_Sprite.transform.GetComponent<UISprite>().spriteName="icon_bounty";
				reward_Sprite.transform.FindChild("Label").GetComponent<UILabel>().text=missionModel.rewardReward.ToString();;
			}else{
				reward_Sprite.transform.GetComponent<UISprite>().spriteName="icon_diamond";
				reward_Sprite.transform.FindChild("Label").GetComponent<UILabel>().text=missionModel.rewardJewel.ToString();;
			}			
			
			// Only the exact value "cn" selects cn_desc; every other language gets desc.
			if (Config.language.Equals("cn")) {
				desc_Label.transform.GetComponent<UILabel>().text=missionModel.cn_desc;
			}else{
				desc_Label.transform.GetComponent<UILabel>().text=missionModel.desc;
			}
			
			// Every goal block below writes the same bar and label, so if several goal fields are
			// nonzero, the last one in this order is shown. Any one of them reaching 100 still
			// marks the mission complete. The progress string is parsed as an int percent: "45"
			// gives a bar value of 0.45 and the label "45%". Only exactly 100 counts as complete.
			if (missionModel.conis!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionCoins,missionModel.conis))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionCoins,missionModel.conis)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionCoins,missionModel.conis))==100) {
					isComplete=true;
				}
			}
			
			if (missionModel.destory!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionDestroy,missionModel.destory))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionDestroy,missionModel.destory)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionDestroy,missionModel.destory))==100) {
					isComplete=true;
				}
			}
			
			if (missionModel.aim!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionAim,missionModel.aim))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionAim,missionModel.aim)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionAim,missionModel.aim))==100) {
					isComplete=true;
				}
			}
			
			if (missionModel.magnetic!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionMagneti,missionModel.magnetic))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionMagneti,missionModel.magnetic)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionMagneti,missionModel.magnetic))==100) {
					isComplete=true;
				}
			}
			
			if (missionModel.phantom!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionPhantom,missionModel.phantom))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionPhantom,missionModel.phantom)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionPhantom,missionModel.phantom))==100) {
					isComplete=true;
				}
			}
			
			if (missionModel.n2o!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionN2o,missionModel.n2o))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionN2o,missionModel.n2o)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionN2o,missionModel.n2o))==100) {
					isComplete=true;
				}
			}
			
			if (missionModel.saveMe!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionSaveMe,missionModel.saveMe))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionSaveMe,missionModel.saveMe)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionSaveMe,missionModel.saveMe))==100) {
					isComplete=true;
				}
			}
			
			if (missionModel.mile!=0) {
				progressBar.transform.GetComponent<UIProgressBar>().value=(int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionMile,missionModel.mile))/100f);
				progress_Label.transform.GetComponent<UILabel>().text=GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionMile,missionModel.mile)+"%";
				
				if (int.Parse(GameStatus.GetTodayMissionProgress(DailyMissionKey.DailyMissionMile,missionModel.mile))==100) {
					isComplete=true;
				}
			}
			
			// There are three outcomes. If the mission is complete and GetTodayMissionStatus is
			// true, only the claimed label shows. If it is complete but that status is false, only
			// the claim button shows. If it is not complete, both are hidden.
			if (isComplete) {
				
				if (GameStatus.GetTodayMissionStatus()) {
					receive_Button.SetActive(false);
					receive_Label.SetActive(true);
					receive_Label.transform.GetComponent<UILabel>().text=StringConfig.Achievement_Receive_Label;
				}else{
					receive_Button.SetActive(true);
					receive_Label.SetActive(false);
					receive_Button.transform.FindChild("Label").GetComponent<UILabel>().text=StringConfig.Achievement_Receive_Button;
				}
				
			}else{
				receive_Button.SetActive(false);
				receive_Label.SetActive(false);
			}
			
			// Clearing the flag stops the panel from being rebuilt on every frame.
			Config.date_enter=false;
		}
		
	}
	
	/// <summary>
	/// Dispatches on the clicked object's name; only "Receive_Button" is handled, and other names
	/// do nothing.
	/// </summary>
	void UIActive(GameObject obj) {
		switch (obj.name) {
		case "Receive_Button":
			receive_Button.SetActive(false);
			receive_Label.SetActive(true);
			receive_Label.transform.GetComponent<UILabel>().text=StringConfig.Achievement_Receive_Label;
			
			{
				// Uses the same rewardReward test as the display, so the currency granted matches
				// the icon that was shown. The matching total in title_scene is then refreshed.
				if (missionModel.rewardReward!=0) {
					GameStatus.ChangeCurrentReward(missionModel.rewardReward,true);
					title_scene.transform.FindChild("Bounty").FindChild("Label").GetComponent<UILabel>().text=GameStatus.GetTotalReward().ToString();
				}else{
					GameStatus.ChangeCurrentJewel(missionModel.rewardJewel,true);
					title_scene.transform.FindChild("Diamond").FindChild("Label").GetComponent<UILabel>().text=GameStatus.GetTotalJewel().ToString();
				}
			}
			
			// Marks today's mission complete and resets it, then raises date_enter so the next
			// Update rebuilds the panel from whatever GetToDayMission returns afterwards.
			GameStatus.TodayMissionComplete();
			GameStatus.ResetTodayMission();
			Config.date_enter=true;
			
			break;
		}
		
	}
	
}
