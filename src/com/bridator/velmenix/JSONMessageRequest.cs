/*
 * A request rendered as JSON: toString builds a new Jackson ObjectMapper on each call and
 * serializes this object, inherited properties included, through its getters.
 */
using System;

namespace com.bridator.velmenix
{
	using ObjectMapper = org.codehaus.jackson.map.ObjectMapper;
	using Logger = java.util.logging.Logger;
	using Level = java.util.logging.Level;
	using IOException = java.io.IOException;


	[Serializable()]
	public class JSONMessageRequest : DefaultMessageRequest
	{

		public override string getAmount()
		{
			return amount;
		}

		public override void setAmount(string amount)
		{
			this.amount = amount;
		}

		public override string toString()
		{
			try
			{
				return (new ObjectMapper()).writeValueAsString(this);
			}
			catch (IOException ex)
			{
				// A serialization IOException is logged, and the caller gets an empty string, not
				// null.
				Logger.getLogger(typeof(JSONMessageRequest).FullName).log(Level.SEVERE, ex.Message);

				return "";
			}
		}
	}

}
