/*
 * Gives scripts empty virtual Awake, Start, Update and OnDestroy for subclasses to override,
 * calling the base version first.
 */
using UnityEngine;

namespace Core.Utils
{
	public class BaseBehaviour : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}

		protected virtual void Start()
		{
		}

		protected virtual void Update()
		{
		}

		protected virtual void OnDestroy()
		{
		}
	}

	public class RequestBaseBehaviour : BaseBehaviour
	{
	}
}
