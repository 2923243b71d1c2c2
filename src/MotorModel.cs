/*
 * Holds one motorcycle's stats, skill settings, unlock costs and texts in private fields, each
 * reached through a Set and Get method pair; the skill flag's getter is named IsSkill instead. The
 * accessors only store and return values with no checks, so negative or contradictory values pass
 * through unchanged. Until a setter runs, numeric fields read 0, the flag reads false and strings
 * read null. Config.motorModel is a static field of this type, so an instance placed there is
 * shared by all of its readers.
 */
using UnityEngine;

public class MotorModel
{
	public MotorModel() {
	}

	// 摩托车名称
	private string motoName;
		
	// 摩托车中文名称
	private string motoCNName;
		
	// 摩托车最小速度
	private float minSpeed;
	
	// 摩托车最大速度
	private float limitSpeed;
	
	// 摩托车氮气速度
	private float n2oSpeed;
	
	// 摩托车最大油量
	private float motoTank;

	// 摩托车最大生命
	private float motoLife;


		
		// 摩托车加速度
	private float acceleration;
		
		// 摩托车减速度
	private float deceleration;

		// 摩托车是否具有主动技能
	private bool isSkill;

	/// <summary>
	/// Icon name for the skill, stored as given; GetSkillIcon returns null until it is set.
	/// </summary>
	private string skill_icon;
		
	private int skillCD;
		
	private int skill_duration;
		
	/// <summary>
	/// Unlock costs in coins and jewels, plain ints with no lower bound enforced.
	/// </summary>
	private int need_coins;
		
	private int need_jewels;
		
		// 摩托车描述
	private string description;
		
		// 摩托车描述中文
	private string cn_description;
		
		// 摩托车具有主动技能名称
	private string skillName;
		
		// 摩托车具有主动技能中文名称
	private string cn_skillName;
		
		// 摩托车具有主动技能描述
	private string skillDesc;
		
		// 摩托车具有主动技能中文描述
	private string cn_skillDesc;
		
		// 摩托车解锁描述
	private string unlockDesc;
		
		// 摩托车解锁中文描述
	private string cn_unlockDesc;

	public void SetMotoName (string motoName)
	{
		this.motoName = motoName;
	}
	
	public string GetMotoName ()
	{
		return motoName;
	}

	public void SetMotoCNName (string motoCNName)
	{
		this.motoCNName = motoCNName;
	}

	public string GetMotoCNName ()
	{
		return motoCNName;
	}
	
	/// <summary>
	/// minSpeed is stored independently of limitSpeed, and nothing here keeps it below limitSpeed.
	/// </summary>
	public void SetMinSpeed (float minSpeed)
	{
		this.minSpeed = minSpeed;
	}

	public float GetMinSpeed ()
	{
		return minSpeed;
	}
	
	public void SetLimitSpeed (float limitSpeed)
	{
		this.limitSpeed = limitSpeed;
	}

	public float GetLimitSpeed ()
	{
		return limitSpeed;
	}
	
	public void SetN2oSpeed (float n2oSpeed)
	{
		this.n2oSpeed = n2oSpeed;
	}

	public float GetN2oSpeed ()
	{
		return n2oSpeed;
	}
	
	/// <summary>
	/// Tank and life are stored raw; Config.maxTank and Config.maxLife are not applied here.
	/// </summary>
	public void SetMotoTank (float motoTank)
	{
		this.motoTank = motoTank;
	}
	
	public float GetMotoTank ()
	{
		return motoTank;
	}
	
	public void SetMotoLife (float motoLife)
	{
		this.motoLife = motoLife;
	}

	public float GetMotoLife ()
	{
		return motoLife;
	}
	
	public void SetAcceleration (float acceleration)
	{
		this.acceleration = acceleration;
	}

	public float GetAcceleration ()
	{
		return acceleration;
	}
	
	public void SetDeceleration (float deceleration)
	{
		this.deceleration = deceleration;
	}
	
	public float GetDeceleration ()
	{
		return deceleration;
	}
	
	public void SetDescription (string description)
	{
		this.description = description;
	}

	public string GetDescription ()
	{
		return description;
	}
	
	public void SetCn_description (string cn_description)
	{
		this.cn_description = cn_description;
	}

	public string GetCn_description ()
	{
		return cn_description;
	}
	
	/// <summary>
	/// The skill fields hold their data whatever this flag says.
	/// </summary>
	public void SetIsSkill (bool isSkill)
	{
		this.isSkill = isSkill;
	}
	
	public bool IsSkill ()
	{
		return isSkill;
	}
	
	public void SetSkillIcon (string skill_icon)
	{
		this.skill_icon = skill_icon;
	}

	public string GetSkillIcon ()
	{
		return skill_icon;
	}
	
	/// <summary>
	/// The parameter skillCd is stored in the field skillCD; the two names differ only in case.
	/// </summary>
	public void SetSkillCD (int skillCd)
	{
		this.skillCD = skillCd;
	}

	public int GetSkillCD ()
	{
		return skillCD;
	}
	
	public void SetSkillDuration (int skill_duration)
	{
		this.skill_duration = skill_duration;
	}

	public int GetSkillDuration ()
	{
		return skill_duration;
	}
	
	public void SetNeedCoins (int needCoins)
	{
		this.need_coins = needCoins;
	}

	public int GetNeedCoins ()
	{
		return need_coins;
	}
	
	public void SetNeedJewels (int jewels)
	{
		this.need_jewels = jewels;
	}

	public int GetNeedJewels ()
	{
		return need_jewels;
	}
	
	public void SetSkillName (string skillName)
	{
		this.skillName = skillName;
	}

	public string GetSkillName ()
	{
		return skillName;
	}
	
	/// <summary>
	/// Plain and cn_ variants are separate fields, and setting one never fills the other.
	/// </summary>
	public void SetCn_skillName (string cn_skillName)
	{
		this.cn_skillName = cn_skillName;
	}

	public string GetCn_skillName ()
	{
		return cn_skillName;
	}
	
	public void SetSkillDesc (string skillDesc)
	{
		this.skillDesc = skillDesc;
	}

	public string GetSkillDesc ()
	{
		return skillDesc;
	}
	
	public void SetCn_skillDesc (string cn_skillDesc)
	{
		this.cn_skillDesc = cn_skillDesc;
	}

	public string GetCn_skillDesc ()
	{
		return cn_skillDesc;
	}

	public void SetUnlockDesc (string unlockDesc)
	{
		this.unlockDesc = unlockDesc;
	}

	public string GetUnlockDesc ()
	{
		return unlockDesc;
	}
	
	public void SetCn_unlockDesc (string cn_unlockDesc)
	{
		this.cn_unlockDesc = cn_unlockDesc;
	}

	public string GetCn_unlockDesc ()
	{
		return cn_unlockDesc;
	}
		
}
