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
	public class SecureJSONMessageRequest : DefaultMessageRequest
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
				// An IOException is logged at severe level and yields an empty string instead of
				// null.
				Logger.getLogger(typeof(SecureJSONMessageRequest).FullName).log(Level.SEVERE, ex.Message);

				return "";
			}
		}
	}

}
