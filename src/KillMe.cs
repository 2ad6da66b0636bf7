/*
 * Destroys its own GameObject after waitTime seconds, using a coroutine that Start launches once.
 */
using System;
using UnityEngine;

[Serializable]
public class KillMe : MonoBehaviour
{
	/// <summary>
	/// Read when Start runs the coroutine up to its wait, so later changes don't alter the delay.
	/// </summary>
	public float waitTime;

	public KillMe()
	{
	}

	public virtual void Start()
	{
		this.StartCoroutine(this.TimeToDie());
	}

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator TimeToDie()
	{
		yield return new WaitForSeconds(this.waitTime);
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
