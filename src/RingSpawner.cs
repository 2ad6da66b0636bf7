/*
 * Keeps the rings with the top one first. While subscribed to RingSmashed, from Awake to
 * OnDestroy, it removes each smashed ring so that the next becomes the top. An empty list gives a
 * null top.
 */
using Core.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RingSpawner : BaseBehaviour
{
	#region private

	[SerializeField]
	private List<Ring> m_rings;

	#endregion

	public Ring GetTopRing()
	{
		return m_rings.FirstOrDefault();
	}

	#region overrides

	protected override void Awake()
	{
		base.Awake();

		GameEvents.RingSmashed += this.HandleRingSmashed;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		GameEvents.RingSmashed -= this.HandleRingSmashed;
	}

	void HandleRingSmashed(Ring ring, bool awardPoints)
	{
		m_rings.Remove(ring);
	}

	#endregion
}
