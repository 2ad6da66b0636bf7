/*
 * Runs a step-by-step tutorial until saved data marks it complete, then hides itself. While it
 * runs, it sets the ring timer's slow-mo to 0 and moves through tutorial panels as scoring rings
 * are smashed. On completion it saves the flag and sets slow-mo back to 1. Gameplay handlers are
 * subscribed only while the tutorial is unfinished, and removed on completion or destroy.
 */
using Core.Utils;
using System.Collections;
using UnityEngine;

public class FTUE : BaseBehaviour
{
	#region private

	private bool m_done;

	[SerializeField]
	private GameObject[] m_tuts;

	private int m_tutNum;

	#endregion

	#region overrides

	protected override void Awake()
	{
		base.Awake();

		m_done = SaveDataManager.GetBool("FTUE_COMPLETE");

		// Returning players get a disabled object, but the completion handler is still subscribed.
		this.gameObject.SetActive(!m_done);

		GameEvents.FTUEComplete += this.HandleComplete;

		if (!m_done)
		{
			m_tuts[0].SetActive(true);

			MonoSingleton<RingTimer>.Instance.SetSlowMo(0f);

			GameEvents.SmashEnded += this.HandleSmashEnded;
			GameEvents.RingSmashed += this.HandleRingSmashed;
			GameEvents.SmashStarted += this.HandleSmashStarted;
			GameEvents.LevelComplete += this.HandleLevelComplete;
			GameEvents.GameOver += this.HandleGameOver;
			GameEvents.Restart += this.HandleRestart;
			GameEvents.GameStarted += this.HandleGameStarted;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		GameEvents.FTUEComplete -= this.HandleComplete;

		// This follows the subscription rule in Awake; after HandleComplete sets m_done, the
		// handlers it already removed are not removed again.
		if (!m_done)
		{
			GameEvents.SmashEnded -= this.HandleSmashEnded;
			GameEvents.RingSmashed -= this.HandleRingSmashed;
			GameEvents.SmashStarted -= this.HandleSmashStarted;
			GameEvents.LevelComplete -= this.HandleLevelComplete;
			GameEvents.GameOver -= this.HandleGameOver;
			GameEvents.Restart -= this.HandleRestart;
			GameEvents.GameStarted -= this.HandleGameStarted;
		}
	}

	void HandleGameStarted()
	{
		StartCoroutine(SetTimers());
	}

	IEnumerator SetTimers()
	{
		// Waiting one frame applies these timer values after the rest of the game-start frame has
		// run.
		yield return null;
		MonoSingleton<RingTimer>.Instance.SetSlowMo(0f);
		MonoSingleton<RingTimer>.Instance.SetTime(0f);
	}

	void HandleRestart(bool playerDied)
	{
	}

	void HandleSmashEnded()
	{
	}

	void HandleRingSmashed(Ring ring, bool awardPoints)
	{
		// Only steps 0 and 1 advance: a scoring smash on step 0 shows panel 1, and on step 1 shows
		// panel 2, so m_tuts needs at least three entries. Later steps ignore smashes.
		switch (m_tutNum)
		{
			case 0:
			case 1:
				if (awardPoints)
				{
					m_tuts[m_tutNum].SetActive(false);
					m_tutNum++;
					m_tuts[m_tutNum].SetActive(true);

					MonoSingleton<RingTimer>.Instance.SetSlowMo(1f);
				}
				break;
			default:
				break;
		}
	}

	void HandleComplete()
	{
		if (!m_done)
		{
			SaveDataManager.SetBool("FTUE_COMPLETE", true);
			m_done = true;
			this.gameObject.SetActive(false);

			MonoSingleton<RingTimer>.Instance.SetSlowMo(1f);

			GameEvents.SmashEnded -= this.HandleSmashEnded;
			GameEvents.RingSmashed -= this.HandleRingSmashed;
			GameEvents.SmashStarted -= this.HandleSmashStarted;
			GameEvents.LevelComplete -= this.HandleLevelComplete;
			GameEvents.GameOver -= this.HandleGameOver;
			GameEvents.Restart -= this.HandleRestart;
			GameEvents.GameStarted -= this.HandleGameStarted;
		}
	}

	void HandleSmashStarted()
	{
	}

	void HandleLevelComplete()
	{
	}

	void HandleGameOver()
	{
		MonoSingleton<RingTimer>.Instance.SetTime(0f);
	}

	public static bool GetDone()
	{
		return SaveDataManager.GetBool("FTUE_COMPLETE");
	}

	#endregion
}
