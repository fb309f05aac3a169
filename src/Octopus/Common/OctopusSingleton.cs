namespace Octopus.Common
{
	/// <summary>
	/// Makes the one T on first use of Instance.
	/// </summary>
	public class OctopusSingleton<T> where T : class, new()
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new T();
				}
				return instance;
			}
		}
	}
}
