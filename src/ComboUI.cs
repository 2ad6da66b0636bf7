/*
 * Counts the rings that award points between a smash start and a smash end. It then shows an "x"
 * combo popup when more than one scored, and adds the count to the score. The popup is hidden at
 * startup and on game over.
 */
using Core.Utils;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class ComboUI : BaseBehaviour
{
	#region private

	private int m_combo = 0;
	private const string ANIM_COMBOIN = "ComboIn";
	private const string ANIM_COMBOOUT = "ComboOut";

	[SerializeField]
	private UIAnimator m_comboObject;

	[SerializeField]
	private Text m_comboText;

	#endregion

	#region overrides

	protected override void Awake()
	{
		base.Awake();

		m_comboObject.gameObject.SetActive(false);

		GameEvents.SmashEnded += this.HandleSmashEnded;
		GameEvents.RingSmashed += this.HandleRingSmashed;
		GameEvents.SmashStarted += this.HandleSmashStarted;
		GameEvents.LevelComplete += this.HandleLevelComplete;
		GameEvents.GameOver += this.HandleGameOver;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		GameEvents.SmashEnded -= this.HandleSmashEnded;
		GameEvents.RingSmashed -= this.HandleRingSmashed;
		GameEvents.SmashStarted -= this.HandleSmashStarted;
		GameEvents.LevelComplete -= this.HandleLevelComplete;
		GameEvents.GameOver -= this.HandleGameOver;
	}

	void HandleLevelComplete()
	{
	}

	void HandleGameOver()
	{
		m_comboObject.gameObject.SetActive(false);
	}

	void HandleSmashEnded()
	{
		// A single-ring smash gives a combo of 1, so there is no popup but 1 point is still added;
		// three rings show "x3" and add 3.
		bool popup = m_combo > 1;
		m_comboObject.gameObject.SetActive(popup);

		if (popup)
		{
			m_comboObject.PlayAnimation(ANIM_COMBOIN);
		}

		m_comboText.text = "x" + m_combo;

		MonoSingleton<ScoreManager>.Instance.AddToScore(m_combo);
	}

	void HandleRingSmashed(Ring ring, bool awardPoints)
	{
		if (awardPoints)
		{
			m_combo++;
		}
	}

	void HandleSmashStarted()
	{
		// Reset here so the count never carries over from one smash into the next.
		m_combo = 0;
	}

	#endregion
}
