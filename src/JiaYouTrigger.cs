/*
 * When the player's motor leaves this trigger, the trigger moves further down the road and the run
 * state is updated: Config.isAddOilRoad is set, the pass is counted in gamePlayModel.jiayouCount,
 * one-time achievements are granted and the hit counter is cleared. Start clears the flag for a
 * new scene.
 */
using UnityEngine;

public class JiaYouTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Config.isAddOilRoad = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
		
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag.Equals(ElementTag.MotorControl.ToString())){
			// The gap grows by 200 on each pass, so the trigger jumps 200, then 400, then 600
			// ahead of its last spot; this file only ever increases jiayouDistance.
			Config.jiayouDistance += 200f;
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z+Config.jiayouDistance);
			Config.isAddOilRoad = true;
            if(!Config.isRetrograde){
                ComponentFactory.soundEffect.SpeSceneIO();
            }
            ComponentFactory.gamePlayModel.jiayouCount++;
            // Every third pass (count 3, 6, 9, ...) spawns a yellow package through the
            // ItemManager on the object tagged GoldManager.
            if(ComponentFactory.gamePlayModel.jiayouCount % 3 == 0){
                GameObject.FindGameObjectWithTag("GoldManager").GetComponent<ItemManager>().InitYellowPackage();
            }
            // Each milestone achievement is stored once; the GameData check keeps a repeat run
            // from raising Config.achievementCount again.
            switch (ComponentFactory.gamePlayModel.jiayouCount) {
            case 1:
                if(!GameData.GetBool(AchievementType.OneGasStation.ToString(),false)){
                    GameData.SetBool(AchievementType.OneGasStation.ToString(), true);
                    Config.achievementCount++;
                }
                break;
            case 3:
                if(!GameData.GetBool(AchievementType.ThreeGasStation.ToString(),false)){
                    GameData.SetBool(AchievementType.ThreeGasStation.ToString(), true);
                    Config.achievementCount++;
                }
                break;
            case 5:
                if(!GameData.GetBool(AchievementType.FiveGasStation.ToString(),false)){
                    GameData.SetBool(AchievementType.FiveGasStation.ToString(), true);
                    Config.achievementCount++;
                }
                break;
            case 10:
                if(!GameData.GetBool(AchievementType.TenGasStation.ToString(),false)){
                    GameData.SetBool(AchievementType.TenGasStation.ToString(), true);
                    Config.achievementCount++;
                }
                break;
            case 15:
                if(!GameData.GetBool(AchievementType.FifteenGasStation.ToString(),false)){
                    GameData.SetBool(AchievementType.FifteenGasStation.ToString(), true);
                    Config.achievementCount++;
                }
                break;
            case 20:
                if(!GameData.GetBool(AchievementType.TwentyGasStation.ToString(),false)){
                    GameData.SetBool(AchievementType.TwentyGasStation.ToString(), true);
                    Config.achievementCount++;
                }
                break;
            default:
                break;
            }
            // Config.hitCount is reset after each pass, so zero here means no hit was counted
            // since the previous pass or since it was last cleared.
            if(Config.hitCount == 0){
                if(!GameData.GetBool(AchievementType.NoCollisionCar.ToString(),false)){
                    GameData.SetBool(AchievementType.NoCollisionCar.ToString(), true);
                    Config.achievementCount++;
                }
            }
            Config.hitCount = 0;
		}
	}

}
