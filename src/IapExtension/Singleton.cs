/*
 * Gives IapExtension a lazily made single instance per type by inheriting OctopusSingleton<T>
 * unchanged.
 */
using Octopus.Common;

namespace IapExtension
{
	public class Singleton<T> : OctopusSingleton<T> where T : class, new()
	{
	}
}
