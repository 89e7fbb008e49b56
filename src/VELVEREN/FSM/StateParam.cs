/*
 * Previous and new state, plus a System.Object payload of any type.
 */
using System;

namespace VELVEREN.FSM
{
	public class StateParam<T>
	{
		public T prevGameState;
		public T NowGameState;
		public Object obj;
	}
	
}
