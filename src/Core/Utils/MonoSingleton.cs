using UnityEngine;

namespace Core.Utils
{
	public class MonoSingleton<T> : BaseBehaviour where T : MonoBehaviour
	{
		private static T s_instance;

		/// <summary>
		/// The T in the scene, else a new one; a destroyed instance is replaced.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = Object.FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return s_instance;
			}
		}
	}
}
