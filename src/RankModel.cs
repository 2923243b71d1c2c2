/*
 * Holds one ranking row: rank, name, score, icon and a player flag.
 */
using UnityEngine;

public class RankModel{
	public RankModel(){

	}
	public int rank{get;set;}
	public string playerName{get;set;}
	
	public int score{get;set;}
	public string icon{get; set;}
	public bool isPlayer {get;set;}

}
