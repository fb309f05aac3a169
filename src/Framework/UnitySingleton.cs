using UnityEngine;

namespace Framework
{
	/// <summary>
	/// The one live T in the scene, or null while there is none.
	/// </summary>
	public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		public static T Instance
		{
			get { return GetInstance(); }
		}

		public static T GetInstance()
		{
			return FindObjectOfType<T>();
		}
	}
}
