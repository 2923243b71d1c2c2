using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 生成静态障碍——管理类
/// </summary>
public class StaticGen : MonoBehaviour
{
	/// <summary>
	/// The data.
	/// </summary>
	private StaticObstacleModel obstacle;
	
	/// <summary>
	/// The current time.
	/// </summary>
	private float currentTime;
	
	/// <summary>
	/// The refrash time.
	/// </summary>
	private int refrashTime;
	
	/// <summary>
	/// The init distance.
	/// </summary>
	private int initDistance = 100;

	/// <summary>
	/// The obstacle cache.缓存标准的障碍物创建
	/// </summary>
	Dictionary<string, GameObject> obstacleCache = new Dictionary<string, GameObject> ();
	
	void Awake ()
	{
		// Obstacle settings come from the current scene's data.
		obstacle=new DataManger().GetStaticObstacleData(GameStatus.GetCurrentScene().ToString());
		refrashTime = Random.Range (obstacle.minTime, obstacle.maxTime);
	}
	
	void Start ()
	{
		currentTime = Time.time;
		ComponentFactory.motoManager.motoControl.GetCurPosition ();
	}
	
	void Update ()
	{

		// refrashTime is compared with the time since the last spawn, and is drawn again on every
		// spawn.
		if(Time.time-currentTime>refrashTime)
		{
			GenerateObstacle();
			currentTime=Time.time;
		}
	}
	
	/// <summary>
	/// 随机生成障碍.
	/// </summary>
	void GenerateObstacle()
	{
		GameObject gameObject = null;
		// obstacleType is a comma-separated list of prefab names under StaticObstacle/.
		string[] staticObstacleType=obstacle.obstacleType.Split(',');
		int typeIndex=Random.Range(0,staticObstacleType.Length);
		float posxIndex=Random.Range(obstacle.leftPostion,obstacle.rightPostion);
        Vector3 curPos = ComponentFactory.motoManager.motoControl.GetCurPosition();
        
		// Caches loaded prefabs by name so each one is loaded through Resources.Load only once.
		if (obstacleCache.ContainsKey (staticObstacleType [typeIndex])) 
		{
			gameObject=obstacleCache[staticObstacleType[typeIndex]].gameObject;	
		} 
		else
		{
			gameObject = Resources.Load ("StaticObstacle/" + staticObstacleType [typeIndex]) as GameObject;
			obstacleCache.Add(staticObstacleType[typeIndex],gameObject);
		}
		// Spawns initDistance (100) ahead of the rider at a random x within the scene's bounds.
		GameObject.Instantiate (gameObject, new Vector3 (posxIndex, gameObject.transform.position.y, curPos.z + initDistance), gameObject.transform.rotation);
		refrashTime = Random.Range (obstacle.minTime, obstacle.maxTime);
	}
}
