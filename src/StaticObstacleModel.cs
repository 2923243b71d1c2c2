/*
 * Holds one kind of static obstacle with a min and max time and left and right positions.
 */
using UnityEngine;

public class StaticObstacleModel{
		public StaticObstacleModel ()
		{
		}
		public string obstacleType{get;set;}
		public int minTime{get;set;}
		
	public int maxTime{get;set;}
	
	public float leftPostion{get;set;}
	
	public float rightPostion{get;set;}

}
