using System.Collections.Generic;
using System.Linq;

namespace Pritelio.Atlanta.Extensions
{
	public static class EnumerableExtensions
	{
		/// <summary>
		/// True for null or for a sequence with no items; a string is a sequence of characters.
		/// </summary>
		public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
		{
			return source == null || !source.Any();
		}
	}
}
