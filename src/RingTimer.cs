/*
 * Each Update adds the frame's delta times the slow-motion factor to CurrentTime, so factor 0.5 at
 * 0.1 seconds adds 0.05; SetTime jumps it.
 */
using Core.Utils;

public class RingTimer : MonoSingleton<RingTimer>
{
	private float m_slowMo = 1f;

	public float CurrentTime { get; private set; }

	public void SetSlowMo(float factor)
	{
		m_slowMo = factor;
	}

	public void SetTime(float time)
	{
		this.CurrentTime = time;
	}

	#region overrides

	protected override void Update()
	{
		base.Update();

		this.CurrentTime += UnityEngine.Time.deltaTime * m_slowMo;
	}

	#endregion
}
