using System;

namespace com.bridator.velmenix
{
	/// <summary>
	/// Base of every request and response; each subclass writes itself in its own format.
	/// </summary>
	[Serializable()]
	public abstract class DefaultMessage
	{
		public abstract string toString();
	}

}
