/*
 * Drives the motorbike selection screen: on entry it loads the stored current bike, fills the stat
 * panel and slides the lock and buy panels in, and afterwards it reacts to clicked buttons by
 * their object name. The left and right arrows step motoNum through bikes numbered from 1 up to
 * DataManger's LoadMotoAmount, reload that bike's data into Config.motorModel and refresh labels,
 * bar widths and the displayed model. An owned bike is saved as current at once. An unowned one
 * shows the buy panel, which charges gold or jewels and then unlocks the bike. Every tween and
 * every delayed coroutine uses the same duration, so the delayed steps happen once the tweens end.
 */
using UnityEngine;
using System.Collections;

public class ChooseMotoUI : MonoBehaviour {

	public GameObject windowsCenter;
	public GameObject configure_scene;
	public GameObject chooseCar;
	public GameObject choose_Left;
	public GameObject choose_Right;
	public GameObject back;
	public GameObject locked;
	public GameObject buyCar;
	public GameObject title_Up;
	public GameObject title_Down;

	/// <summary>
	/// Holds the turntable: its "zhuantai" child contains the models M_00 to M_07, one per bike
	/// number 1 to 8.
	/// </summary>
	public GameObject showcase;

	/// <summary>
	/// Must carry a DialogUI component; the buy branch uses it to report success or too little
	/// currency.
	/// </summary>
	public GameObject dialog;
	public GameObject title_scene;

	/// <summary>
	/// Shared duration in seconds for every tween and both coroutine waits, so waitButton and
	/// waitAnim run just as the tweens they follow finish.
	/// </summary>
	private float time = 0.5f;
	/// <summary>
	/// One-shot flag: while true, Update rebuilds the screen on the next frame in ChooseCarMode,
	/// then clears it; Back_Button sets it again so the next visit rebuilds.
	/// </summary>
	private bool enter = true;

	/// <summary>
	/// Cached stats of the shown bike; motoInfo reads these for the bar widths, so they must be
	/// assigned before each motoInfo call.
	/// </summary>
	private float limitSpeed;
	private float acceleration;
	private float tank;
	private float life;
	/// <summary>
	/// Number of the bike on screen, counted from 1 (1 disables the left arrow, LoadMotoAmount
	/// disables the right one).
	/// </summary>
	private int motoNum;

	// Use this for initialization
	void Start () {		
		
		
    } 
	
	// Update is called once per frame
	void Update () {

        // The enter flag limits this block to the first frame after switching into ChooseCarMode
        // instead of running every frame.
        if (Config.currentMode == SceneMode.ChooseCarMode && enter)
        {
			
            // Slides the turntable to its viewing spot; Back_Button tweens it to a slightly
            // different resting point on exit.
            TweenPosition.Begin(showcase, time, new Vector3(50f, 0, -50f));
            //显示当前摩托车

            motoNum = GameStatus.GetCurrentMoto();

            // Config.motorModel is shared state: motoInfo and the label code below all read the
            // bike from here rather than from a local.
            Config.motorModel = DataManger.GetInstance().LoadMotoData(motoNum.ToString());

            // Owned bikes hide the lock and buy panels; unowned ones show them so the player can
            // buy.
            if(GameStatus.GetCurrentMotoStatus(motoNum))
            {
                buyCar.SetActive(false);
                locked.SetActive(false);                
            }
            else
            {
                buyCar.SetActive(true);
                locked.SetActive(true);
            }

            // The speed figure uses a different factor per language: a limit speed of 40 shows 200
            // under "cn" (40 × 5) and 124 otherwise (40 × 3.12 = 124.8, truncated by the int
            // cast).
            if(Config.language.Equals("cn"))
            {
                title_Down.transform.FindChild("Speed_ProgressBar").FindChild("SpeedValue").GetComponent<UILabel>().text = ((int)(Config.motorModel.GetLimitSpeed() * 5)).ToString();
            }
            else
            {
                title_Down.transform.FindChild("Speed_ProgressBar").FindChild("SpeedValue").GetComponent<UILabel>().text = ((int)(Config.motorModel.GetLimitSpeed() * 3.12f)).ToString();
            }

            // Acceleration is scaled by 36 and truncated, so 2.5 shows as 90.
            title_Down.transform.FindChild("Acc_ProgressBar").FindChild("AccValue").GetComponent<UILabel>().text = ((int)(Config.motorModel.GetAcceleration() * 36)).ToString();
            title_Down.transform.FindChild("Tank_ProgressBar").FindChild("TankValue").GetComponent<UILabel>().text = Config.motorModel.GetMotoTank().ToString();
            title_Down.transform.FindChild("Durable_ProgressBar").FindChild("DurableValue").GetComponent<UILabel>().text = Config.motorModel.GetMotoLife().ToString();
            buyCar.transform.FindChild("Label").GetComponent<UILabel>().text = StringConfig.ChooseMoto_BuyMoto;
            title_Down.transform.FindChild("Skill_Label").GetComponent<UILabel>().text = StringConfig.ChooseMoto_skillLabel;
            if(Config.motorModel.IsSkill())
            {
                title_Down.transform.FindChild("Skill_Sprite").gameObject.SetActive(true);
                title_Down.transform.FindChild("Skill_Sprite").GetComponent<UISprite>().spriteName = Config.motorModel.GetSkillIcon();
            }
            else
            {
                title_Down.transform.FindChild("Skill_Sprite").gameObject.SetActive(false);
            }

            locked.transform.FindChild("Label1").GetComponent<UILabel>().text = StringConfig.ChooseMoto_lockLabel;

            // Both arrows are switched on first and then turned off only at the ends of the range,
            // so a bike in the middle keeps both arrows usable.
            choose_Left.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            choose_Left.transform.GetComponent<BoxCollider>().enabled = true;
            choose_Right.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            choose_Right.transform.GetComponent<BoxCollider>().enabled = true;
            // Bike 1 is the lowest number, so stepping left is disabled here.
            if (motoNum == 1)
            {
                choose_Left.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
                choose_Left.transform.GetComponent<BoxCollider>().enabled = false;
            }

            //获取最右边数字
            if (motoNum == DataManger.GetInstance().LoadMotoAmount())
            {
                choose_Right.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
                choose_Right.transform.GetComponent<BoxCollider>().enabled = false;
            }
			
			// These fields must be filled before motoInfo, which sizes the bars from them.
			limitSpeed = Config.motorModel.GetLimitSpeed();
			acceleration = Config.motorModel.GetAcceleration();
			tank = Config.motorModel.GetMotoTank();
			life = Config.motorModel.GetMotoLife();
			
			// Fills names, descriptions and unlock text and tweens the four bar widths from the
			// cached stats.
			motoInfo();
			
			enterAnim();
						
			// Cleared last, so the whole setup runs once per entry into ChooseCarMode.
			enter = false;
			
		}
	}
	
	/// <summary>
	/// Receives the clicked button object and branches on its name; it does nothing while a pay
	/// dialog is up or when the screen is not in ChooseCarMode.
	/// </summary>
	void UIActive(GameObject menuButton){

		// While a payment dialog is open, every button on this screen is ignored.
		if (Config.payDialogShow) {
			return;
		}
		
		if (Config.currentMode == SceneMode.ChooseCarMode) {
		
			switch (menuButton.name) {
				
			// Slides the panels out, fades the titles, hides chooseCar once the tweens end, opens
			// configure_scene and switches the mode, which also stops this screen from taking
			// clicks.
			case "Back_Button" :
				
				//执行弹出动画
				outAnim();
				TweenPosition.Begin(showcase, time, new Vector3(50.38f, 0, -49.85f));
				// Re-arms the one-time setup in Update for the next visit.
				enter = true;
				//加载背包界面
				configure_scene.SetActive(true);
				
				Config.currentMode = SceneMode.ConfigureMode;
				

				
				break;

			// Left and right share the same steps and differ only in the direction of the step and
			// which end of the range they check.
			case "Choose_Left_Button":

                // No lower bound is checked here; the left arrow is disabled at bike 1 in Update,
                // below and in waitButton, which keeps motoNum at 1 or above.
                motoNum--;

                // Only an owned bike becomes the saved current bike; browsing past unowned ones
                // leaves the saved choice unchanged.
                if (GameStatus.GetCurrentMotoStatus(motoNum))
                {
                    buyCar.SetActive(false);
                    locked.SetActive(false);

                    // Snaps the hidden panels to their off-screen start points so that the next
                    // tween slides them in from the edges instead of from their last spot.
                    beforePosition(buyCar, -1086f, -118f, 0f);
                    beforePosition(locked, 752f, -120f, 0f);

                    GameStatus.SetCurrentMoto(motoNum);
                }
                else
                {
                    // Shows the panels and tweens them from wherever they sit to their on-screen
                    // spots (buy panel at 231, -118; lock panel at -334, -120).
                    buyCar.SetActive(true);
                    locked.SetActive(true);

                    TweenPosition.Begin(buyCar, time, new Vector3(231f, -118f, 0f));
                    TweenPosition.Begin(locked, time, new Vector3(-334f, -120f, 0f));

                    // Both arrow colliders go off during the slide-in; waitButton turns them back
                    // on after time seconds, as the range allows.
                    choose_Left.GetComponent<BoxCollider>().enabled = false;
                    choose_Right.GetComponent<BoxCollider>().enabled = false;
                }

                // After time seconds this sets both arrows from the current motoNum, whichever
                // branch ran above.
                StartCoroutine(waitButton());

                // Turns the left arrow off at once when reaching bike 1, before waitButton repeats
                // the same check.
                if (motoNum == 1)
                {
                    choose_Left.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
                    choose_Left.transform.GetComponent<BoxCollider>().enabled = false;
                }

                // Reloads the bike by its number as a string, the same key used in Update and the
                // buy branch.
                Config.motorModel = DataManger.GetInstance().LoadMotoData(motoNum.ToString());

				limitSpeed = Config.motorModel.GetLimitSpeed();
				acceleration = Config.motorModel.GetAcceleration();
				tank = Config.motorModel.GetMotoTank();
				life = Config.motorModel.GetMotoLife();

                if (Config.language.Equals("cn"))
                {
                    title_Down.transform.FindChild("Speed_ProgressBar").FindChild("SpeedValue").GetComponent<UILabel>().text = ((int)(limitSpeed * 5)).ToString();
                }
                else
                {
                    title_Down.transform.FindChild("Speed_ProgressBar").FindChild("SpeedValue").GetComponent<UILabel>().text = ((int)(limitSpeed * 3.12f)).ToString();
                }

                title_Down.transform.FindChild("Acc_ProgressBar").FindChild("AccValue").GetComponent<UILabel>().text = ((int)(acceleration * 36)).ToString();
				title_Down.transform.FindChild("Tank_ProgressBar").FindChild("TankValue").GetComponent<UILabel>().text = tank.ToString();
				title_Down.transform.FindChild("Durable_ProgressBar").FindChild("DurableValue").GetComponent<UILabel>().text = life.ToString();

                if (Config.motorModel.IsSkill())
                {
                    title_Down.transform.FindChild("Skill_Sprite").gameObject.SetActive(true);
                    title_Down.transform.FindChild("Skill_Sprite").GetComponent<UISprite>().spriteName = Config.motorModel.GetSkillIcon();
                }
                else
                {
                    title_Down.transform.FindChild("Skill_Sprite").gameObject.SetActive(false);
                }

				// Called after the fields above are refreshed, so the bar widths match the new
				// bike.
				motoInfo();
				
					// All eight turntable models are hidden first, then at most one is shown: bike
					// n maps to M_0(n-1), so bike 3 shows M_02, and a number outside 1 to 8 leaves
					// none visible.
					showcase.transform.FindChild("zhuantai").FindChild("M_00").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_01").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_02").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_03").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_04").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_05").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_06").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_07").gameObject.SetActive(false);
					switch(motoNum)
					{
					case 1 :
						showcase.transform.FindChild("zhuantai").FindChild("M_00").gameObject.SetActive(true);
						break;
					case 2 :
						showcase.transform.FindChild("zhuantai").FindChild("M_01").gameObject.SetActive(true);
						break;
					case 3 :
						showcase.transform.FindChild("zhuantai").FindChild("M_02").gameObject.SetActive(true);
						break;
					case 4 :
						showcase.transform.FindChild("zhuantai").FindChild("M_03").gameObject.SetActive(true);
						break;
					case 5 :
					showcase.transform.FindChild("zhuantai").FindChild("M_04").gameObject.SetActive(true);
						break;
					case 6 :
						showcase.transform.FindChild("zhuantai").FindChild("M_05").gameObject.SetActive(true);
						break;
					case 7 :
						showcase.transform.FindChild("zhuantai").FindChild("M_06").gameObject.SetActive(true);
						break;
					case 8 :
						showcase.transform.FindChild("zhuantai").FindChild("M_07").gameObject.SetActive(true);
						break;
					}
													
				break;
			// Mirror of Choose_Left_Button: steps up and checks the right end of the range instead
			// of bike 1.
			case "Choose_Right_Button":
				
				
                                // The upper bound is enforced by disabling the right arrow once
                                // motoNum equals LoadMotoAmount.
                                motoNum++;

                                // Same ownership split as the left arrow: owned bikes become
                                // current and hide the panels, unowned ones slide the panels in
                                // and pause both arrows.
                                if (GameStatus.GetCurrentMotoStatus(motoNum))
                                {
                                    buyCar.SetActive(false);
                                    locked.SetActive(false);
                                    
                                    beforePosition(buyCar, -1086f, -118f, 0f);
                                    beforePosition(locked, 752f, -120f, 0f);

                                    GameStatus.SetCurrentMoto(motoNum);
                                }
                                else
                                {
                                    buyCar.SetActive(true);
                                    locked.SetActive(true);
                                    TweenPosition.Begin(buyCar, time, new Vector3(231f, -118f, 0f));
                                    TweenPosition.Begin(locked, time, new Vector3(-334f, -120f, 0f));

                                    choose_Left.GetComponent<BoxCollider>().enabled = false;
                                    choose_Right.GetComponent<BoxCollider>().enabled = false;
                                }

                                // Restores the arrows after time seconds, by where motoNum now
                                // sits in the range.
                                StartCoroutine(waitButton());

                                //获取最右边数字
                                if (motoNum == DataManger.GetInstance().LoadMotoAmount())
                                {
                                    // Turns the right arrow off at once on the last bike, ahead of
                                    // waitButton's repeat of the check.
                                    choose_Right.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
                                    choose_Right.transform.GetComponent<BoxCollider>().enabled = false;
                                }

				// The fields and labels below are refreshed in the same order as in the left
				// branch.
				Config.motorModel = DataManger.GetInstance().LoadMotoData(motoNum.ToString());
				
				
				limitSpeed = Config.motorModel.GetLimitSpeed();
				acceleration = Config.motorModel.GetAcceleration();
				tank = Config.motorModel.GetMotoTank();
				life = Config.motorModel.GetMotoLife();

                if (Config.language.Equals("cn"))
                {
                    title_Down.transform.FindChild("Speed_ProgressBar").FindChild("SpeedValue").GetComponent<UILabel>().text = ((int)(limitSpeed * 5)).ToString();
                }
                else
                {
                    title_Down.transform.FindChild("Speed_ProgressBar").FindChild("SpeedValue").GetComponent<UILabel>().text = ((int)(limitSpeed * 3.12f)).ToString();
                }

                title_Down.transform.FindChild("Acc_ProgressBar").FindChild("AccValue").GetComponent<UILabel>().text = ((int)(acceleration * 36)).ToString();
				title_Down.transform.FindChild("Tank_ProgressBar").FindChild("TankValue").GetComponent<UILabel>().text = tank.ToString();
				title_Down.transform.FindChild("Durable_ProgressBar").FindChild("DurableValue").GetComponent<UILabel>().text = life.ToString();

                if (Config.motorModel.IsSkill())
                {
                    title_Down.transform.FindChild("Skill_Sprite").gameObject.SetActive(true);
                    title_Down.transform.FindChild("Skill_Sprite").GetComponent<UISprite>().spriteName = Config.motorModel.GetSkillIcon();
                }
                else
                {
                    title_Down.transform.FindChild("Skill_Sprite").gameObject.SetActive(false);
                }

				motoInfo();
				
					// Same model swap as the left branch: hide M_00 to M_07, then show the one
					// matching motoNum.
					showcase.transform.FindChild("zhuantai").FindChild("M_00").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_01").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_02").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_03").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_04").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_05").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_06").gameObject.SetActive(false);
					showcase.transform.FindChild("zhuantai").FindChild("M_07").gameObject.SetActive(false);
					switch(motoNum)
					{
					case 1 :
						showcase.transform.FindChild("zhuantai").FindChild("M_00").gameObject.SetActive(true);
						break;
					case 2 :
						showcase.transform.FindChild("zhuantai").FindChild("M_01").gameObject.SetActive(true);
						break;
					case 3 :
						showcase.transform.FindChild("zhuantai").FindChild("M_02").gameObject.SetActive(true);
						break;
					case 4 :
						showcase.transform.FindChild("zhuantai").FindChild("M_03").gameObject.SetActive(true);
						break;
					case 5 :
					showcase.transform.FindChild("zhuantai").FindChild("M_04").gameObject.SetActive(true);
						break;
					case 6 :
						showcase.transform.FindChild("zhuantai").FindChild("M_05").gameObject.SetActive(true);
						break;
					case 7 :
						showcase.transform.FindChild("zhuantai").FindChild("M_06").gameObject.SetActive(true);
						break;
					case 8 :
						showcase.transform.FindChild("zhuantai").FindChild("M_07").gameObject.SetActive(true);
						break;
					}
					
				

				break;
			// Tries to buy the shown bike with in-game currency, then, for some bike numbers, also
			// calls the store payment.
			case "BuyCar_Button":


                // Loaded fresh from motoNum rather than taken from Config.motorModel.
                MotorModel bike = DataManger.GetInstance().LoadMotoData(motoNum.ToString());
                
                // A gold price takes priority; the jewel price is checked only when the gold price
                // is 0 or less, and a bike with neither does nothing in this part.
                if(bike.GetNeedCoins() > 0)
                {
                    if(GameStatus.GetTotalGold() >= bike.GetNeedCoins())
                    {
                        // On success it charges the price through ChangeCurrentGold with false,
                        // hides both panels, unlocks the bike, saves it as current and shows the
                        // gold total read back from GameStatus.
                        GameStatus.ChangeCurrentGold(bike.GetNeedCoins(), false);
                        locked.SetActive(false);
                        buyCar.SetActive(false);
                        // UnLockMoto receives motoNum - 1, while SetCurrentMoto on the next line
                        // receives motoNum itself.
                        GameStatus.UnLockMoto(motoNum - 1);
                        GameStatus.SetCurrentMoto(motoNum);
                        // The label is rewritten from GetTotalGold after the charge, so it shows
                        // the balance GameStatus now holds.
                        title_scene.transform.FindChild("Gold").FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalGold().ToString();
                        dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_UnLock_Success);
                    }
                    else
                    {
                        dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Gold);
                    }
                }
                else if(bike.GetNeedJewels() > 0)
                {
                    if (GameStatus.GetTotalJewel() >= bike.GetNeedJewels())
                    {
                        GameStatus.ChangeCurrentJewel(bike.GetNeedJewels(), false);
                        locked.SetActive(false);
                        buyCar.SetActive(false);
                        GameStatus.UnLockMoto(motoNum - 1);
                        GameStatus.SetCurrentMoto(motoNum);
                        title_scene.transform.FindChild("Diamond").FindChild("Label").GetComponent<UILabel>().text = GameStatus.GetTotalJewel().ToString();
                        dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_UnLock_Success);
                    }
                    else
                    {
                        dialog.GetComponent<DialogUI>().ShowDialogUI(StringConfig.Dialog_Balance_Diamond);
                    }
                }

                // Runs after the currency branch whatever its outcome: bikes 2, 3, 5, 6 and 7 each
                // pass their own PaymentItemType to StorePayment, and other numbers skip this.
                switch(motoNum)
                {
                case 2:
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.LuBaMoto);
                    break;
                case 3:
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.NuHuoMoto);
                    break;
                case 5:
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.LieYanMoto);
                    break;
                case 6:
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.XiNiuMoto);
                    break;
                case 7:
                    PaymentManger.GetInstance().StorePayment(PaymentItemType.ShanLingMoto);
                    break;
                default:
                    break;
                }

				break;
			}
			
		}
		
	}
	
	/// <summary>
	/// Once motoNum is owned, hides the lock panels and saves it as the current bike. Nothing in
	/// this class calls it.
	/// </summary>
	void RefreshItemNum()
	{				
		// Returns without changes when the bike is not owned.
		if (!GameStatus.GetCurrentMotoStatus(motoNum)) return;
		locked.SetActive(false);
		buyCar.SetActive(false);
        GameStatus.SetCurrentMoto(motoNum);						
	}
	
	/// <summary>
	/// Snaps each panel to its off-screen start and returns the same object, so the tween can be
	/// started on it in one line; the titles fade to full opacity.
	/// </summary>
	void enterAnim(){
		//执行进入动画
		TweenPosition.Begin(beforePosition(buyCar, -1086f, -118f, 0f), time, new Vector3(231f, -118f, 0f));
		TweenPosition.Begin(beforePosition(locked, 752f, -120f, 0f), time, new Vector3(-334f, -120f, 0f));
		TweenColor.Begin(title_Up, time, new Color(1f, 1f, 1f, 1f));
		TweenColor.Begin(title_Down, time, new Color(1f, 1f, 1f, 1f));
		
	}
	/// <summary>
	/// Reverse of enterAnim: snaps the panels to their on-screen spots, tweens them back off-screen
	/// and fades both titles to alpha 0.
	/// </summary>
	void outAnim(){
		TweenPosition.Begin(beforePosition(buyCar, 231f, -118f, 0f), time, new Vector3(-1086f, -118f, 0f));
		TweenPosition.Begin(beforePosition(locked, -334f, -120f, 0f), time, new Vector3(752f, -120f, 0f));
		TweenColor.Begin(title_Up, time, new Color(1f, 1f, 1f, 0f));
		TweenColor.Begin(title_Down, time, new Color(1f, 1f, 1f, 0f));
		
		// chooseCar is deactivated only after time seconds, so the exit tweens can finish first.
		StartCoroutine(waitAnim(chooseCar));
				
	}
	
	/// <summary>
	/// Sets a local rotation from Euler angles in degrees and returns the same object, so it can be
	/// chained like beforePosition.
	/// </summary>
	GameObject beforeRotation(GameObject oj, float x, float y, float z){
		oj.transform.localRotation = Quaternion.Euler(x, y, z);
		
		return oj;
	}
	
	/// <summary>
	/// Deactivates obj after the shared duration, timed to match the tweens started alongside it.
	/// </summary>
	IEnumerator waitAnim(GameObject obj){
		
		
		yield return new WaitForSeconds(time);
		
		obj.SetActive(false);
	}

    /// <summary>
    /// Sets both arrows after the shared delay: each one is on unless motoNum sits at its end of
    /// the range (1 for left, LoadMotoAmount for right), so this also turns the arrows back on
    /// after the locked branch disabled them.
    /// </summary>
    IEnumerator waitButton()
    {
        yield return new WaitForSeconds(time);

        // Checked after the wait, so it reflects motoNum as it is then.
        if (motoNum == DataManger.GetInstance().LoadMotoAmount())
        {
            choose_Right.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
            choose_Right.transform.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            choose_Right.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            choose_Right.transform.GetComponent<BoxCollider>().enabled = true;
        }

        if (motoNum == 1)
        {
            choose_Left.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
            choose_Left.transform.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            choose_Left.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            choose_Left.transform.GetComponent<BoxCollider>().enabled = true;
        }

    }

	/// <summary>
	/// Sets local position and returns the object, so a tween can be started from this exact point
	/// in one expression.
	/// </summary>
	GameObject beforePosition(GameObject oj, float x, float y, float z){
		oj.transform.localPosition = new Vector3(x, y, z);
		
		return oj;
	}	
	
	/// <summary>
	/// Fills text from Config.motorModel and sizes bars from the cached stat fields; callers must
	/// set both first.
	/// </summary>
	void motoInfo(){
        title_Down.transform.FindChild("Speed_ProgressBar").FindChild("Label").GetComponent<UILabel>().text = StringConfig.ChooseMoto_speedProgress;
        title_Down.transform.FindChild("Acc_ProgressBar").FindChild("Label").GetComponent<UILabel>().text = StringConfig.ChooseMoto_accProgress;
        title_Down.transform.FindChild("Tank_ProgressBar").FindChild("Label").GetComponent<UILabel>().text = StringConfig.ChooseMoto_tankProgress;
        title_Down.transform.FindChild("Durable_ProgressBar").FindChild("Label").GetComponent<UILabel>().text = StringConfig.ChooseMoto_durableProgress;

        // "cn" uses the Chinese getters; any other value uses the other getters and also shrinks
        // the four bar captions to font size 19.
        if(Config.language.Equals("cn"))
        {
            title_Down.transform.FindChild("motoName_Label").GetComponent<UILabel>().text = Config.motorModel.GetMotoCNName();
            title_Down.transform.FindChild("motoDesc_Label").GetComponent<UILabel>().text = Config.motorModel.GetCn_description();
            title_Down.transform.FindChild("SkillName_label").GetComponent<UILabel>().text = Config.motorModel.GetCn_skillName();
            title_Down.transform.FindChild("SkillDesc_Label").GetComponent<UILabel>().text = Config.motorModel.GetCn_skillDesc();
            locked.transform.FindChild("Label2").GetComponent<UILabel>().text = Config.motorModel.GetCn_unlockDesc();
        }
        else
        {
            // This branch is the only place that sets these sizes; the "cn" branch leaves the font
            // size unchanged.
            title_Down.transform.FindChild("Speed_ProgressBar").FindChild("Label").GetComponent<UILabel>().fontSize = 19;
            title_Down.transform.FindChild("Acc_ProgressBar").FindChild("Label").GetComponent<UILabel>().fontSize = 19;
            title_Down.transform.FindChild("Tank_ProgressBar").FindChild("Label").GetComponent<UILabel>().fontSize = 19;
            title_Down.transform.FindChild("Durable_ProgressBar").FindChild("Label").GetComponent<UILabel>().fontSize = 19;
            title_Down.transform.FindChild("motoName_Label").GetComponent<UILabel>().text = Config.motorModel.GetMotoName();
            title_Down.transform.FindChild("motoDesc_Label").GetComponent<UILabel>().text = Config.motorModel.GetDescription();
            title_Down.transform.FindChild("SkillName_label").GetComponent<UILabel>().text = Config.motorModel.GetSkillName();
            title_Down.transform.FindChild("SkillDesc_Label").GetComponent<UILabel>().text = Config.motorModel.GetSkillDesc();
            locked.transform.FindChild("Label2").GetComponent<UILabel>().text = Config.motorModel.GetUnlockDesc();
        }
        
		// Each bar is 234 units at its maximum and scales linearly: limitSpeed 40 against a
		// maxSpeed of 80 tweens to (int)(234 × 40 / 80) = 117.
		TweenWidth.Begin(title_Down.transform.FindChild("Speed_ProgressBar").FindChild("Foreground").GetComponent<UIWidget>(), time, (int)(234.0f * limitSpeed/Config.maxSpeed));
		TweenWidth.Begin(title_Down.transform.FindChild("Acc_ProgressBar").FindChild("Foreground").GetComponent<UIWidget>(), time, (int)(234.0f * acceleration/Config.maxAcceleration));
		TweenWidth.Begin(title_Down.transform.FindChild("Tank_ProgressBar").FindChild("Foreground").GetComponent<UIWidget>(), time, (int)(234.0f * tank/Config.maxTank));
		TweenWidth.Begin(title_Down.transform.FindChild("Durable_ProgressBar").FindChild("Foreground").GetComponent<UIWidget>(), time, (int)(234.0f * life/Config.maxLife));
	}
	
}
