/*
 * Collects the scene's manager components into public static fields, so other scripts can reach
 * them through ComponentFactory. GetInstance does all the work on its first call. It creates the
 * instance, then for each ElementTag it finds the tagged GameObject and takes the matching
 * component from it. A field whose tagged object is absent keeps its old value, which is null on
 * the first run. GamePlayModel is the one reference not found in the scene: it is always created
 * and initialised. Later calls do nothing, because instance is already set, so objects added or
 * replaced afterwards are not picked up.
 */
using UnityEngine;

public class ComponentFactory{
	public static ComponentFactory instance;
	public static RoadManager roadManager;
	public static CarManager carManager;
    public static MotoManager motoManager;
    public static BossManager bossManager;
	public static GoldManager goldManager;
	public static CameraFollow cameraFollow;
	public static SoundEffect soundEffect;
	public static GamePlayModel gamePlayModel;
	public static RewardManger rewardManger;
	public static GameTipsManager gameTipsManager;
    /// <summary>
    /// 按标签查找并缓存各管理组件.
    /// </summary>
    public static  void GetInstance()
	{
		// The instance field only acts as the done flag here; nothing in this class reads its
		// members.
		if (instance == null)
		{
			instance = new ComponentFactory();
			// Each tag is looked up twice: once to test for a missing GameObject, and again to
			// fetch the component. GetComponent yields null when the tagged object lacks that
			// component.
			if(GameObject.FindGameObjectWithTag(ElementTag.RoadManager.ToString())!= null)
			{
				roadManager = GameObject.FindGameObjectWithTag(ElementTag.RoadManager.ToString()).GetComponent <RoadManager>();
			}
			if(GameObject.FindGameObjectWithTag(ElementTag.CarManager.ToString())!= null)
			{
				carManager = GameObject.FindGameObjectWithTag(ElementTag.CarManager.ToString ()).GetComponent <CarManager>();
			}
            if (GameObject.FindGameObjectWithTag(ElementTag.MotoManager.ToString()) != null)
            {
                motoManager = GameObject.FindGameObjectWithTag(ElementTag.MotoManager.ToString()).GetComponent<MotoManager>();
            }
            if (GameObject.FindGameObjectWithTag(ElementTag.BossManager.ToString()) != null)
            {
                bossManager = GameObject.FindGameObjectWithTag(ElementTag.BossManager.ToString()).GetComponent<BossManager>();
            }
            if (GameObject.FindGameObjectWithTag(ElementTag.GoldManager.ToString ())!= null)
			{
				goldManager = GameObject.FindGameObjectWithTag (ElementTag.GoldManager.ToString ()).GetComponent <GoldManager>();
			}
			if(GameObject.FindGameObjectWithTag(ElementTag.MainCamera.ToString()) != null)
			{
				cameraFollow = GameObject.FindGameObjectWithTag(ElementTag.MainCamera.ToString()).GetComponent <CameraFollow>();
			}
			if(GameObject.FindGameObjectWithTag(ElementTag.SoundEffect.ToString ()) != null)
			{
				soundEffect = GameObject.FindGameObjectWithTag(ElementTag.SoundEffect.ToString ()).GetComponent <SoundEffect>();
			}
				// The model is built with new and init is called on it. This happens between the
				// camera and sound lookups and the reward and tips lookups.
				gamePlayModel = new GamePlayModel();
				gamePlayModel.init();
			if(GameObject.FindGameObjectWithTag(ElementTag.Rewards.ToString ())!= null)
			{
				rewardManger = GameObject.FindGameObjectWithTag (ElementTag.Rewards.ToString ()).GetComponent <RewardManger>();
			}
			if(GameObject.FindGameObjectWithTag(ElementTag.GameTips.ToString ())!=null)
			{
				gameTipsManager = GameObject.FindGameObjectWithTag(ElementTag.GameTips.ToString ()).GetComponent <GameTipsManager>();
			}
		}
	}
}
