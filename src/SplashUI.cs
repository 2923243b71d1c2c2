/*
 * On the game's first load, shows a logo chosen by language and a cycling Loading label for three
 * seconds, then hides itself and switches to home page mode; on later loads it deactivates at
 * once.
 */
using UnityEngine;

public class SplashUI : MonoBehaviour {

	private UILabel desc;
	private float  startTime;
	float loadTime;
	int num;
	string[] load = {"Loading.", "Loading..", "Loading...", "Loading...."};
	private int randomTime = 3;
	public GameObject texture;
	void Awake()
	{
		if(Config.gameFirstLoad){
			Config.currentMode = SceneMode.LogoMode;
			startTime = Time.time;
			desc = gameObject.transform.FindChild("Label").GetComponent<UILabel>();
		}else{
			gameObject.SetActive(false);
		}
	}

	void Start(){
		if (Config.language.Equals ("cn")) {
			texture.transform.FindChild("Logo_Bg").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Textures/logo_cn_bg", typeof(Texture2D));
			// Only the cn logo is moved and resized; other languages keep the scene's layout.
			texture.transform.FindChild("Logo_Bg").localPosition = new Vector3(-297f, 270f, 0f);
			texture.transform.FindChild("Logo_Bg").GetComponent<UITexture>().height = 212;
			texture.transform.FindChild("Logo_Bg").GetComponent<UITexture>().width = 677;
		}else{
			texture.transform.FindChild("Logo_Bg").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Textures/logo_en_bg", typeof(Texture2D));
		}
	}

	void Update () {
		if(Config.currentMode == SceneMode.LogoMode && Config.gameFirstLoad)
		{
			if ((UnityEngine.Time.time - startTime) < randomTime) 
			{
				// Frames change every quarter second; the wrap at 4 matches the four entries in
				// load.
				if(Time.time - loadTime > 0.25){
					desc.text = load[num];
					num++;
					if(num >= 4){
						num = 0;
					}
					loadTime = Time.time;
				}
			}else{
				// After randomTime seconds the splash ends, and clearing gameFirstLoad keeps it
				// from showing again.
				gameObject.SetActive(false);
				Config.currentMode = SceneMode.HomePageMode;
				Config.gameFirstLoad = false;
			}
		}
	}
}
