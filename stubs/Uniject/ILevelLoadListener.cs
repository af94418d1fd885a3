// Stand-in for Uniject's level-load listener interface (implemented by Uniject.Impl.UnityLevelLoadListener).
using System;

namespace Uniject
{
	public interface ILevelLoadListener
	{
		void registerListener(Action action);
	}
}
