using UnityEngine;
/// <summary>
/// The enum is private and unused here; Start and Update are empty.
/// </summary>
public class MotorConfig : MonoBehaviour
{
		public MotorConfig ()
		{
		}

		private enum ATX800 : int
		{
				// 最低速度  
				minSpeed = 20,
		}

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

}
