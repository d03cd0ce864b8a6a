/*
 * Holds the state flag and message text shared by all responses; state starts false, and each
 * subclass must supply the accessors over these protected fields.
 */
using System;

namespace com.bridator.velmenix
{
	using org.simpleframework.xml;

	[Serializable()]
	public abstract class DefaultMessageResponse : DefaultMessage
	{

		  [Element] protected internal bool state = false;
		  [Element] protected internal string message;

		  public abstract bool isState();

		  public abstract void setState(bool state);

		  public abstract string getMessage();

		  public abstract void setMessage(string message);
	}

}
