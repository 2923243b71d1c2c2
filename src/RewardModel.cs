/*
 * Holds a reward range as min and max ints; nothing enforces min <= max.
 */
using UnityEngine;

public class RewardModel{
	public RewardModel() {

	}
	public int reward_min{get;set;}
	public int reward_max{get;set;}
	
}
