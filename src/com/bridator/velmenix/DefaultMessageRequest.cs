/*
 * Holds the request fields every concrete request serializes (amount, user, password, tracenumber
 * and serial), each marked as an XML element. Only amount is protected internal, because
 * subclasses must supply its accessors; the other four stay private behind virtual getters and
 * setters.
 */
using System;

namespace com.bridator.velmenix
{
	using org.simpleframework.xml;

	[Serializable()]
	public abstract class DefaultMessageRequest : DefaultMessage
	{

		  [Element] protected internal string amount;
		  [Element] private string user;
		  [Element] private string password;
		  [Element] private string tracenumber;
		  [Element] private string serial;

		  /// <summary>
		  /// Abstract, so each format class reads the shared amount field itself.
		  /// </summary>
		  public abstract string getAmount();

		  public abstract void setAmount(string amount);

		public virtual string getUser()
		{
			return user;
		}

		public virtual void setUser(string user)
		{
			this.user = user;
		}

		public virtual string getPassword()
		{
			return password;
		}

		public virtual void setPassword(string password)
		{
			this.password = password;
		}

		public virtual string getTracenumber()
		{
			return tracenumber;
		}

		public virtual void setTracenumber(string tracenumber)
		{
			this.tracenumber = tracenumber;
		}

		public virtual string getSerial()
		{
			return serial;
		}

		public virtual void setSerial(string serial)
		{
			this.serial = serial;
		}

	}

}
