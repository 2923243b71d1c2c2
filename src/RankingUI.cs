using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ranking panel on ranking_scene. HomepageUI sends Change(time) as the panel slides in; once the
/// slide ends, the local top-five distance and bounty records (written at each game over) are
/// listed on rankList_scene, best first. There is no ranking server, so the network notice shows.
/// </summary>
public class RankingUI : MonoBehaviour {

	public GameObject rankList_scene;

	void Change(float time)
	{
		StartCoroutine(ShowRanking(time));
	}

	IEnumerator ShowRanking(float time)
	{
		yield return new WaitForSeconds(time);
		transform.FindChild("Title_Top_Bg").FindChild("Label").GetComponent<UILabel>().text = StringConfig.Ranking_Title_Label;
		if (!GameStatus.NetWorkStatus()) {
			transform.FindChild("Network_Label").GetComponent<UILabel>().text = StringConfig.Ranking_Network;
		}
		Transform rankList = rankList_scene.transform.FindChild("RankList");
		ShowList(rankList.FindChild("Distance"), StringConfig.Ranking_Distance_Label, GetRankList(GameStatus.GetDistanceRank(), "distance"));
		ShowList(rankList.FindChild("Bounty"), StringConfig.Ranking_Bounty_Label, GetRankList(GameStatus.GetBountyRank(), "reward"));
		rankList.GetComponent<UIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Reads a stored record list; the time in playerName is stored with ';' for ':'.
	/// </summary>
	List<RankModel> GetRankList(string record, string scoreKey)
	{
		List<RankModel> rankList = new List<RankModel>();
		if (record.Equals(string.Empty)) {
			return rankList;
		}
		foreach (Hashtable item in GameStatus.JsonParseRecord(record)) {
			RankModel rankModel = new RankModel();
			rankModel.rank = int.Parse(item["rank"].ToString());
			rankModel.playerName = item["playerName"].ToString().Replace(';', ':');
			rankModel.score = int.Parse(item[scoreKey].ToString());
			rankList.Add(rankModel);
		}
		return rankList;
	}

	void ShowList(Transform list, string title, List<RankModel> rankList)
	{
		list.FindChild("Title_Label").GetComponent<UILabel>().text = title;
		for (int i = 0; i < 5; i++) {
			Transform row = list.FindChild("Rank" + (i + 1));
			row.gameObject.SetActive(i < rankList.Count);
			if (i < rankList.Count) {
				row.FindChild("Label").GetComponent<UILabel>().text = rankList[i].rank + ". " + rankList[i].playerName + "  " + rankList[i].score;
			}
		}
	}
}
