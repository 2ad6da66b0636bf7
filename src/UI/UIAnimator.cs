/*
 * Plays a named state on the Animator of this same object.
 */
using Core.Utils;
using UnityEngine;

namespace UI
{
	public class UIAnimator : BaseBehaviour
	{
		public void PlayAnimation(string name)
		{
			this.GetComponent<Animator>().Play(name);
		}
	}
}
