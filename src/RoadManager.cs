/*
 * Builds an endless road along z from pooled segments and a tunnel, and spawns speed-up pads,
 * diamonds, a refuel item and a magic road around the bike. Start shuffles the four scene prefabs
 * of the chosen road set, creates four groups of five segments plus one tunnel, and queues the
 * first group. Each MoveRoad call advances an eight-step cycle: odd steps recycle or hide queued
 * pieces and drop in the tunnel, even steps lay the next group out behind it, so the scenery
 * rotates through all four groups. Update spawns pickups from the bike's z, and StartMagicRoad and
 * StopMagicRoad hide and restore the road meshes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour
{
	/// <summary>
	/// The road index.
	/// widthï¼š43.35 height:7.2 length:121.08
	/// x:121  y:3  z:0
	/// </summary>
	public static int roadIndex;
	
	/// <summary>
	/// First shuffled scene group. It is the only group active after Start, it makes up the initial
	/// queue, and step 8 lays it out again.
	/// </summary>
	private GameObject[] roadObjs = new GameObject[5];
	
	/// <summary>
	/// Second shuffled scene group, created inactive and laid out in step 2; roadObjs4 and
	/// roadObjs5 hold the third and fourth scenes for steps 4 and 6.
	/// </summary>
	private GameObject[] roadObjs2 = new GameObject[5];
	
	/// <summary>
	/// The single tunnel, placed once in every odd step; the next group is laid out starting 605.4
	/// past its position.
	/// </summary>
	private GameObject roadObjs3;
	
	private GameObject[] roadObjs4 = new GameObject[5];
	
	private GameObject[] roadObjs5 = new GameObject[5];
	
	/// <summary>
	/// Five segment lengths (5 × 121.08): pushing a segment this far puts it right after the last
	/// of five in a row, so z 0 becomes 605.4.
	/// </summary>
	private float moveOffset=605.4f;
	
	/// <summary>
	/// Length of one segment along z; group members start at i × 121.08.
	/// </summary>
	private float movePreOffset=121.08f;
	
	/// <summary>
	/// Pieces in z order with the one furthest back at the head; MoveRoad takes from the head and
	/// adds new placements at the tail.
	/// </summary>
	private Queue <GameObject> queue;
	
	/// <summary>
	/// An odd step lasts commonIndex (10) calls; an even step lasts caveIndex (5) calls, and
	/// caveIndex is also the odd-step index at which the tunnel is placed.
	/// </summary>
	private int commonIndex=10;
	
	private int caveIndex=5;
	
	/// <summary>
	/// Current step 1–8: steps 2, 4, 6 and 8 lay out roadObjs2, roadObjs4, roadObjs5 and roadObjs,
	/// and the odd steps between them recycle that group.
	/// </summary>
	private int step=1;
	
	private int curIndex;
	
	/// <summary>
	/// Bike z at the last speed-up spawn, starting at 0.
	/// </summary>
	private float speedUpDistance;
	
	/// <summary>
	/// True until MoveRoad's first index-0 call, because the initial queue has no tunnel at its
	/// head to discard.
	/// </summary>
	private bool isFirst=true;

	/// <summary>
	/// The jiayou object.
	/// </summary>
	private GameObject jiaYouObj;

	/// <summary>
	/// The jiayou distance.
	/// </summary>
	private float jiayouDistance=2000;

	/// <summary>
	/// The magic object.
	/// </summary>
	public GameObject magicObj;
	
	public GameObject[] road_scene1;
	
	public GameObject[] road_scene2;
	
	public GameObject[] road_scene3;
	
	public GameObject[] tunnel_scene1;
	
	public GameObject[] tunnel_scene2;
	
	public GameObject[] tunnel_scene3;
	
	/// <summary>
	/// Shuffled in place by Start; after that, index 0 feeds roadObjs, 1 roadObjs2, 2 roadObjs4 and
	/// 3 roadObjs5.
	/// </summary>
	private string[] scene1_path={"Road/Road1/Scene1_Bridge","Road/Road1/Scene1_Hill","Road/Road1/Scene1_City","Road/Road1/Scene1_Grass"};
	
	private string[] scene2_path={"Road/Road2/Scene2_Dust","Road/Road2/Scene2_Golden","Road/Road2/Scene2_City","Road/Road2/Scene2_Clay"};
	
	private string[] scene3_path={"Road/Road3/Scene3_Canyon","Road/Road3/Scene3_City","Road/Road3/Scene3_Cliff","Road/Road3/Scene3_Town"};

	/// <summary>
	/// Z distance the bike must cover between speed-up spawns; Start lowers it to 150 in challenge
	/// mode.
	/// </summary>
	private int speedUpInteval = 300;
	
	private float invertalDistance = 800f;
	
	private float[] positionX = new float[]{-5f,-2.5f,0,2.5f,5f};
	
	void Start ()
	{
		// Reset so the first MoveRoad call of this scene is treated as the initial one and the
		// magic road starts off.
		isFirst=true;
		Config.isMagic=false;
		switch(roadIndex)
		{
		case 0:
			//随机列表组
			System.Random rd = new System.Random();
			// In-place shuffle: swapping slot i with a random slot from i to 3 makes any order of
			// the four paths possible, with each path used once.
			for (int i = 0; i < 4; i++)
			{
				int keyToRplaygace =rd.Next(i, 4);
				string tem = scene1_path[i]; 
				scene1_path[i] = scene1_path[keyToRplaygace] ;
				scene1_path[keyToRplaygace] = tem; 
			}
			int pathindex=0;
			// The first group stays active at z 0, 121.08, 242.16, 363.24 and 484.32; the later
			// groups use the same start positions but stay hidden until MoveRoad moves them.
			for(int i=0;i<roadObjs.Length;i++)
			{
				GameObject obj2=Resources.Load(scene1_path[pathindex]) as GameObject;
				roadObjs[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;	
			}
			pathindex++;
			for(int i=0;i<roadObjs2.Length;i++)
			{
				GameObject obj2=Resources.Load(scene1_path[pathindex]) as GameObject;
				roadObjs2[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs2[i].SetActive(false);
			}
			roadObjs3=GameObject.Instantiate(Resources.Load("Road/Road1/Scene1Tunnel"))as GameObject;
			roadObjs3.SetActive(false);
			pathindex++;
			for(int i=0;i<roadObjs4.Length;i++)
			{
				GameObject obj2=Resources.Load(scene1_path[pathindex]) as GameObject;
				roadObjs4[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs4[i].SetActive(false);
			}
			pathindex++;
			for(int i=0;i<roadObjs5.Length;i++)
			{
				GameObject obj2=Resources.Load(scene1_path[pathindex]) as GameObject;
				roadObjs5[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs5[i].SetActive(false);
			}
			break;
		// Same build as case 0, using the scene2 paths and the Road2 tunnel.
		case 1:
			//随机列表组
			System.Random rd2 = new System.Random();
			for (int i = 0; i < 4; i++)
			{
				int keyToRplaygace =rd2.Next(i, 4);
				string tem = scene2_path[i]; 
				scene2_path[i] =scene2_path[keyToRplaygace] ;
				scene2_path[keyToRplaygace] = tem; 
			}
			int pathindex2=0;
			for(int i=0;i<roadObjs.Length;i++)
			{
				GameObject obj2=Resources.Load(scene2_path[pathindex2]) as GameObject;
				roadObjs[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;	
			}
			pathindex2++;
			for(int i=0;i<roadObjs2.Length;i++)
			{
				GameObject obj2=Resources.Load(scene2_path[pathindex2]) as GameObject;
				roadObjs2[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs2[i].SetActive(false);
			}
			roadObjs3=GameObject.Instantiate(Resources.Load("Road/Road2/Scene2Tunnel"))as GameObject;
			roadObjs3.SetActive(false);
			pathindex2++;
			for(int i=0;i<roadObjs4.Length;i++)
			{
				GameObject obj2=Resources.Load(scene2_path[pathindex2]) as GameObject;
				roadObjs4[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs4[i].SetActive(false);
			}
			pathindex2++;
			for(int i=0;i<roadObjs5.Length;i++)
			{
				GameObject obj2=Resources.Load(scene2_path[pathindex2]) as GameObject;
				roadObjs5[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs5[i].SetActive(false);
			}
			break;
		// Same build as case 0, using the scene3 paths and the Road3 tunnel.
		case 2:
			//随机列表组
			System.Random rd3 = new System.Random();
			for (int i = 0; i < 4; i++)
			{
				int keyToRplaygace =rd3.Next(i, 4);
				string tem = scene3_path[i]; 
				scene3_path[i] =scene3_path[keyToRplaygace] ;
				scene3_path[keyToRplaygace] = tem; 
			}
			int pathindex3=0;
			for(int i=0;i<roadObjs.Length;i++)
			{
				GameObject obj2=Resources.Load(scene3_path[pathindex3]) as GameObject;
				roadObjs[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
			}
			pathindex3++;
			for(int i=0;i<roadObjs2.Length;i++)
			{
				GameObject obj2=Resources.Load(scene3_path[pathindex3]) as GameObject;
				roadObjs2[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs2[i].SetActive(false);
			}
			roadObjs3=GameObject.Instantiate(Resources.Load("Road/Road3/Scene3Tunnel"))as GameObject;
			roadObjs3.SetActive(false);
			pathindex3++;
			for(int i=0;i<roadObjs4.Length;i++)
			{
				GameObject obj2=Resources.Load(scene3_path[pathindex3]) as GameObject;
				roadObjs4[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs4[i].SetActive(false);
			}
			pathindex3++;
			for(int i=0;i<roadObjs5.Length;i++)
			{
				GameObject obj2=Resources.Load(scene3_path[pathindex3]) as GameObject;
				roadObjs5[i]=GameObject.Instantiate(obj2,new Vector3(0,0,i*movePreOffset),obj2.transform.rotation)as GameObject;
				roadObjs5[i].SetActive(false);
			}
			break;	
		
		}
		// Only the first group is queued; the other groups and the tunnel join as MoveRoad places
		// them.
		queue=new Queue<GameObject>();
		for(int i=0;i<roadObjs.Length;i++)
		{
			queue.Enqueue(roadObjs[i]);
		}	
		// Challenge mode halves the speed-up spacing and places the finish item at the boss
		// distance.
		if(Config.gameMode.Equals(GameMode.ChallengeMode.ToString()))
		{
			speedUpInteval = 150;
			GameObject.Instantiate(Resources.Load("Item/Finish"),new Vector3(0,0.1f,Config.bossModel.boss_distance),Quaternion.Euler(new Vector3(0,0,0)));
		}
		// Both act only in normal mode, so in other modes jiaYouObj and magicObj stay null, and
		// JiaYouDistance and StartMagicRoad depend on that mode.
		GenerationJiaYou();
		GenerationMagicRoad();
		
	}
	
	private void Update()
	{
		// A pad spawns each time the bike gets more than speedUpInteval past the last spawn point:
		// with 300, the first spawns once z passes 300, the next once z passes that spawn z plus
		// 300.
		if (ComponentFactory.motoManager.motoControl.GetCurPosition().z - speedUpDistance > speedUpInteval)
		{
			GenerationSpeedUp();
			speedUpDistance = ComponentFactory.motoManager.motoControl.GetCurPosition().z;
		}
		
		if(Config.isRetrograde)
		{
			if(ComponentFactory.motoManager.motoControl.GetCurPosition().z > invertalDistance)
			{
				GenerationDiamond();
				// The next threshold moves 800 to 1199 further on, since the integer Random.Range
				// excludes its max.
				invertalDistance += Random.Range(800,1200);
			}
		}

	}

	/// <summary>
	/// Moves the road.
	/// </summary>
	public void MoveRoad()
	{
		// Each call handles one slot of the current step and then advances curIndex. In odd steps,
		// indices 0–4 push the group's segments ahead by moveOffset, index 5 puts the tunnel past
		// the head piece and hides that piece, and indices 6–9 hide the rest. Even steps place one
		// member of the next group per call.
		switch(step)
		{
		case 1:
			GameObject move=queue.Dequeue();
			if(curIndex==caveIndex)
			{
				// The tunnel lands 605.4 past the head piece, right after the last recycled
				// segment: on the first lap the head sits at 605.4, so the tunnel goes to 1210.8.
				roadObjs3.transform.position=new Vector3(move.transform.position.x,move.transform.position.y,move.transform.position.z+moveOffset);
				roadObjs3.SetActive(true);
				move.SetActive(false);
				queue.Enqueue(roadObjs3);
			}
			else if(curIndex>=0&&curIndex<caveIndex)
			{
			
				// On later laps index 0 finds the tunnel at the head, hides it and recycles the
				// next piece instead, so it takes two items from the queue.
				if(curIndex == 0)
				{
					if(!isFirst)
					{
						move.SetActive(false);
						GameObject tempMove = queue.Dequeue();
						tempMove.transform.position=new Vector3(tempMove.transform.position.x,tempMove.transform.position.y,tempMove.transform.position.z+moveOffset);
						tempMove.SetActive(true);
						queue.Enqueue(tempMove);
					}
					else
					{
						move.transform.position=new Vector3(move.transform.position.x,move.transform.position.y,move.transform.position.z+moveOffset);
						queue.Enqueue(move);
					}

					isFirst = false;
				}
				else
				{
					move.transform.position=new Vector3(move.transform.position.x,move.transform.position.y,move.transform.position.z+moveOffset);
					queue.Enqueue(move);
				}

			}
			else if(curIndex>caveIndex)
			{
				move.SetActive(false);
			}
			
			break;
		case 2:
			// After an odd step the tunnel is the only queued item, so Peek returns it; member i
			// goes to tunnel z + 605.4 + i × 121.08, e.g. 1816.2, 1937.28 … for a tunnel at
			// 1210.8.
			GameObject joist=queue.Peek();
			roadObjs2[curIndex].transform.position=new Vector3(joist.transform.position.x,joist.transform.position.y,
			joist.transform.position.z+moveOffset+curIndex*movePreOffset);
			roadObjs2[curIndex].SetActive(true);
			
			queue.Enqueue(roadObjs2[curIndex]);
			break;
		case 3:
			MovePreRoad();
			break;
		case 4:
			GameObject joist2=queue.Peek();
			roadObjs4[curIndex].transform.position=new Vector3(joist2.transform.position.x,joist2.transform.position.y,
			joist2.transform.position.z+moveOffset+curIndex*movePreOffset);
			roadObjs4[curIndex].SetActive(true);
			queue.Enqueue(roadObjs4[curIndex]);
			break;
		case 5:
			MovePreRoad();
			break;
		case 6:
			GameObject joist3=queue.Peek();
			roadObjs5[curIndex].transform.position=new Vector3(joist3.transform.position.x,joist3.transform.position.y,
			joist3.transform.position.z+moveOffset+curIndex*movePreOffset);
			roadObjs5[curIndex].SetActive(true);
			queue.Enqueue(roadObjs5[curIndex]);
			break;
		case 7:
			MovePreRoad();
			break;
		case 8:
			GameObject joist4=queue.Peek();
			roadObjs[curIndex].transform.position=new Vector3(joist4.transform.position.x,joist4.transform.position.y,
			joist4.transform.position.z+moveOffset+curIndex*movePreOffset);
			roadObjs[curIndex].SetActive(true);
			queue.Enqueue(roadObjs[curIndex]);
			break;
		}
		curIndex++;	
		// Even steps end after 5 calls and odd steps after 10; step 8 wraps to 1, which completes
		// the rotation through all four groups.
		if((step==2&& curIndex==caveIndex)||(step==4&& curIndex==caveIndex)||(step==6&& curIndex==caveIndex)||(step==8&& curIndex==caveIndex))
		{
			curIndex=0;
			step++;
			if(step>8)
				step=1;
		}
		else if(curIndex==commonIndex)
		{
			curIndex=0;
			if(step == 8)
			step=1;
			else
			step++;
		}
	}
	
	/// <summary>
	/// Handles odd steps 3, 5 and 7 under step 1's later-lap rules: index 0 hides the head, which
	/// is the tunnel after an even step, and recycles the next segment.
	/// </summary>
	private void MovePreRoad()
	{
		GameObject joist=queue.Dequeue();
		if(curIndex==caveIndex)
		{
			roadObjs3.transform.position=new Vector3(joist.transform.position.x,joist.transform.position.y,joist.transform.position.z+moveOffset);
			roadObjs3.SetActive(true);
			joist.SetActive(false);
			queue.Enqueue(roadObjs3);
		}
		else if(curIndex==0)
		{
			joist.SetActive(false);
			GameObject obj=queue.Dequeue();
			obj.transform.position=new Vector3(obj.transform.position.x,obj.transform.position.y,obj.transform.position.z+moveOffset);
			obj.SetActive(true);
			queue.Enqueue(obj);
		}
		else if(curIndex>0&& curIndex<caveIndex)
		{
			joist.transform.position=new Vector3(joist.transform.position.x,joist.transform.position.y,
			joist.transform.position.z+moveOffset);
			joist.SetActive(true);
			queue.Enqueue(joist);
		}
		else if(curIndex>caveIndex)
		{

			joist.SetActive(false);
		}
	}
	
	/// <summary>
	/// 生成加速活动
	/// </summary>
	private void GenerationSpeedUp ()
	{
		// The integer Random.Range excludes 6, so one of SpeedUp1 to SpeedUp5 is picked.
		int quatoeIndex = Random.Range (1, 6);
		// Pads appear 105 units ahead of the bike and keep the prefab's x and y.
		float gerationNewPos = ComponentFactory.motoManager.motoControl.GetCurPosition ().z + 105;
		GameObject quatoe = Resources.Load ("Road/SpeedUp/SpeedUp" + quatoeIndex) as GameObject;
		GameObject.Instantiate (quatoe, new Vector3 (quatoe.transform.position.x, quatoe.transform.position.y, gerationNewPos), quatoe.transform.rotation);
	}
	
	#region jiayou设定
	/// <summary>
	/// jiayou冲刺模式不需要
	/// </summary>
	private void GenerationJiaYou()
	{
		// The refuel item appears only in normal mode, placed at z 800, with the shared config
		// values reset to match.
		if (Config.gameMode.Equals (GameMode.NormalMode.ToString ()))
		{
			Config.isAddOilRoad=false;
			Config.jiayouDistance=800;
			GameObject obj_A=Resources.Load("Item/jiayou")as GameObject;
			jiaYouObj=GameObject.Instantiate(obj_A,new Vector3(obj_A.transform.position.x,obj_A.transform.position.y,Config.jiayouDistance),obj_A.transform.rotation)as GameObject;
		}
	}
	#endregion
	
	/// <summary>
	/// 生长钻石
	/// </summary>
	private void GenerationDiamond()
	{
		float gerationNewPos = ComponentFactory.motoManager.motoControl.GetCurPosition().z+105;
		GameObject obj = Resources.Load ("Item/Diamond") as GameObject;
		// A diamond drops into one of the five lanes, 105 units ahead of the bike.
		GameObject.Instantiate (obj, new Vector3 (positionX[Random.Range(0,5)], obj.transform.position.y, gerationNewPos), obj.transform.rotation);
	}
	
	public int JiaYouDistance()
	{
		// Straight-line distance over all three axes, rounded to whole units; jiaYouObj exists
		// only in normal mode.
		int distance=Mathf.RoundToInt(Vector3.Distance(jiaYouObj.transform.position,ComponentFactory.motoManager.motoControl.GetCurPosition()));
		return distance;
	}
	
	#region 初始化magic
	private void GenerationMagicRoad()
	{
		if (Config.gameMode.Equals (GameMode.NormalMode.ToString ()))
		{
			GameObject obj=Resources.Load("Road/MagicRoad")as GameObject;
			magicObj=GameObject.Instantiate(obj)as GameObject;
			magicObj.SetActive(false);
			magicObj.AddComponent<MagicLogic>();
		}
	}
	#endregion
	
	#region 开启magic
	/// <summary>
	/// Starts the Magic Road.
	/// </summary>
	public void StartMagicRoad()
	{
		// A refuel item less than 603.5 ahead is pushed 603.5 further on: with the bike at 1000
		// and the item at 1200, it moves to 1000 + 603.5 + 200 = 1803.5.
		if(jiaYouObj.transform.position.z>ComponentFactory.motoManager.motoControl.GetCurPosition().z)
		{
			if(jiaYouObj.transform.position.z<ComponentFactory.motoManager.motoControl.GetCurPosition().z+603.5f)
			{
				jiaYouObj.transform.position=new Vector3(jiaYouObj.transform.position.x,jiaYouObj.transform.position.y,
				ComponentFactory.motoManager.motoControl.GetCurPosition().z+603.5f+
				(jiaYouObj.transform.position.z-ComponentFactory.motoManager.motoControl.GetCurPosition().z));
			}
		}
		GoldActiveTrue();
		// -1 sets every layer bit; subtracting the Road bit, which is set, hides that layer from
		// the follow camera.
		ComponentFactory.cameraFollow.transform.gameObject.camera.cullingMask=-1-(1<<LayerMask.NameToLayer("Road"));
		for(int i=0;i<roadObjs.Length;i++)
		{
			roadObjs[i].transform.FindChild("Road").gameObject.SetActive(false);
			roadObjs[i].transform.FindChild("Embellish").gameObject.SetActive(false);
		}
		for(int i=0;i<roadObjs2.Length;i++)
		{
			roadObjs2[i].transform.FindChild("Road").gameObject.SetActive(false);
			roadObjs2[i].transform.FindChild("Embellish").gameObject.SetActive(false);
		}
		// The tunnel's Road and Embellish parts sit one level down, under each of its children.
		for(int i=0;i<roadObjs3.transform.childCount;i++)
		{
			roadObjs3.transform.GetChild(i).FindChild("Road").gameObject.SetActive(false);
			roadObjs3.transform.GetChild(i).FindChild("Embellish").gameObject.SetActive(false);
		}
		for(int i=0;i<roadObjs4.Length;i++)
		{
			roadObjs4[i].transform.FindChild("Road").gameObject.SetActive(false);
			roadObjs4[i].transform.FindChild("Embellish").gameObject.SetActive(false);
		}
		for(int i=0;i<roadObjs5.Length;i++)
		{
			roadObjs5[i].transform.FindChild("Road").gameObject.SetActive(false);
			roadObjs5[i].transform.FindChild("Embellish").gameObject.SetActive(false);
		}
		
		magicObj.SetActive(true);
		magicObj.GetComponent<MagicLogic>().RecordDistance();
		ComponentFactory.carManager.DestoryALlCar();
		 
		PoliceAI policeAI = GameObject.FindGameObjectWithTag (ElementTag.CarManager.ToString ()).GetComponent<PoliceAI> ();
		policeAI.HiddenPolice ();
		// The instance id of every object tagged Coins is passed to the gold manager's
		// LostGoldCacheByID.
		GameObject[] coinList = GameObject.FindGameObjectsWithTag (ElementTag.Coins.ToString ());
		for(int i = 0;i<coinList.Length;i++)
		{
			ComponentFactory.goldManager.LostGoldCacheByID(coinList[i].GetInstanceID());
		}
	}
	#endregion
	
	#region 关闭magic
	public void StopMagicRoad()
	{
		// Restores the full camera mask and every road part that StartMagicRoad hid, then hides
		// the magic road and brings the cars back.
		ComponentFactory.cameraFollow.transform.gameObject.camera.cullingMask=-1;
		for(int i=0;i<roadObjs.Length;i++)
		{
			roadObjs[i].transform.FindChild("Road").gameObject.SetActive(true);
			roadObjs[i].transform.FindChild("Embellish").gameObject.SetActive(true);
		}
		for(int i=0;i<roadObjs2.Length;i++)
		{
			roadObjs2[i].transform.FindChild("Road").gameObject.SetActive(true);
			roadObjs2[i].transform.FindChild("Embellish").gameObject.SetActive(true);
		}
		for(int i=0;i<roadObjs3.transform.childCount;i++)
		{
			roadObjs3.transform.GetChild(i).FindChild("Road").gameObject.SetActive(true);
			roadObjs3.transform.GetChild(i).FindChild("Embellish").gameObject.SetActive(true);
		}
		for(int i=0;i<roadObjs4.Length;i++)
		{
			roadObjs4[i].transform.FindChild("Road").gameObject.SetActive(true);
			roadObjs4[i].transform.FindChild("Embellish").gameObject.SetActive(true);
		}
		for(int i=0;i<roadObjs5.Length;i++)
		{
			roadObjs5[i].transform.FindChild("Road").gameObject.SetActive(true);
			roadObjs5[i].transform.FindChild("Embellish").gameObject.SetActive(true);
		}
		
		magicObj.SetActive(false);
		ComponentFactory.carManager.RecoveryAllCar();
		Config.isMagic=false;
	}
	#endregion
	
	#region 开启metal道路
	private void GoldActiveTrue()
	{
		// Re-arms the gold on all five magic ways by restarting each child's rotation and enabling
		// its renderer and collider; only groups 1 and 2 also have the group object itself set
		// active here.
		Transform way1 = magicObj.transform.FindChild("MagicWay1").FindChild("GoldGroup1");
		way1.gameObject.SetActive(true);
		for(int i=0; i<way1.childCount;i++)
		{
			GameObject gold = way1.GetChild(i).gameObject;
			gold.GetComponent<GoldRotation>().start();
			gold.GetComponent<MeshRenderer>().enabled = true;
			gold.GetComponent<BoxCollider>().enabled = true;
		}
		Transform way2 = magicObj.transform.FindChild("MagicWay2").FindChild("GoldGroup2");
		way2.gameObject.SetActive(true);
		for(int i=0; i<way2.childCount;i++)
		{
			GameObject gold = way2.GetChild(i).gameObject;
			gold.GetComponent<GoldRotation>().start();
			gold.GetComponent<MeshRenderer>().enabled = true;
			gold.GetComponent<BoxCollider>().enabled = true;
		}
		Transform way3 = magicObj.transform.FindChild("MagicWay3").FindChild("GoldGroup3");
		for(int i=0; i<way3.childCount;i++)
		{
			GameObject gold = way3.GetChild(i).gameObject;
			gold.GetComponent<GoldRotation>().start();
			gold.GetComponent<MeshRenderer>().enabled = true;
			gold.GetComponent<BoxCollider>().enabled = true;
		}
		Transform way4 = magicObj.transform.FindChild("MagicWay4").FindChild("GoldGroup4");
		for(int i=0; i<way4.childCount;i++)
		{
			GameObject gold = way4.GetChild(i).gameObject;
			gold.GetComponent<GoldRotation>().start();
			gold.GetComponent<MeshRenderer>().enabled = true;
			gold.GetComponent<BoxCollider>().enabled = true;
		}
		Transform way5 = magicObj.transform.FindChild("MagicWay5").FindChild("GoldGroup5");
		for(int i=0; i<way5.childCount;i++)
		{
			GameObject gold = way5.GetChild(i).gameObject;
			gold.GetComponent<GoldRotation>().start();
			gold.GetComponent<MeshRenderer>().enabled = true;
			gold.GetComponent<BoxCollider>().enabled = true;
		}

	}
	#endregion
}
