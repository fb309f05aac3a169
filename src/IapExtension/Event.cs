/*
 * Declares a sealed generic type holding a private lock object and a list of weak references.
 */
using System;
using System.Collections.Generic;

namespace IapExtension
{
	public sealed class Event<T>
    {
        private readonly object _updateReceiversLock = new object();
		private readonly List<WeakReference> _receivers = new List<WeakReference>();
	}
}
