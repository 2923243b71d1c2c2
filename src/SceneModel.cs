/*
 * Holds one scene's names and descriptions, each with a cn variant, plus its gold and reward
 * unlock costs.
 */
using UnityEngine;
public class SceneModel
{
	public SceneModel() {
	}

	public string scene_name {
		get;
		set;
	}

	public string scene_cnName {
		get;
		set;
	}

	public string scene_desc {
		get;
		set;
	}

	public string scene_cnDesc {
		get;
		set;
	}

	public int unlockGold {
		get;
		set;
	}

	public int unlockReward {
		get;
		set;
	}
}
