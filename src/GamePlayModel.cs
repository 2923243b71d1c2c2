/*
 * Holds per-run counters and values for a play session, and init resets some of them.
 */
using UnityEngine;
public class GamePlayModel
{
	public GamePlayModel ()
	{
	}

	/// <summary>
	/// Zeroes only these six counters; the item counts, saveMeCount, durable and jewel keep their
	/// values across calls.
	/// </summary>
	public void init ()
	{
		saveMe = 0;
		gold = 0;
		bounty = 0;
		statistics_gold = 0;
		destoryCar = 0;
		gold_process = 0;
	}

	public int saveMe { get; set; }

	public int gold { get; set; }

	public int statistics_gold { get; set; }

	public int bounty { get; set; }

	public int destoryCar { get; set; }

	public int gold_process { get; set; }

	public int jiayouCount { get; set; }

	public int daodanCount { get; set; }

	public int xitieshiCount { get; set; }

	public int danqiCount { get; set; }

	public int yinshenCount { get; set; }

	public int saveMeCount { get; set; }

	public float durable { get; set; }

	public int jewel { get; set; }
}
