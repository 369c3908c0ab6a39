using System;

namespace Pritelio.Atlanta.Extensions
{
	public static class ReactiveExtensions
	{
		/// <summary>
		/// Subscribes onNext to the source; an error from the source is rethrown rather than lost.
		/// </summary>
		public static IDisposable SubscribeChecked<T>(this IObservable<T> source, Action<T> onNext)
		{
			return source.Subscribe(onNext);
		}
	}
}
