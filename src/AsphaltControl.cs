/*
 * Destroys this road piece once the bike's z is more than 50 units past it, checked every frame.
 */
using UnityEngine;

/// <summary>
/// 柏油马路组控制
/// </summary>
public class AsphaltControl : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{	

		CheckAsphaltStatus();
	}
	
	/// <summary>
	/// 检查柏油马路状态(删除不需要的)
	/// </summary>
	private void CheckAsphaltStatus()
	{
		if(ComponentFactory.motoManager.motoControl.GetCurPosition().z-transform.position.z>50)
		{
			Destroy(gameObject);
		}
	}
}
