/*
 * A response rendered as JSON: toString builds a new Jackson ObjectMapper on each call and
 * serializes state and message through isState and getMessage. Only IOException is caught, so
 * other exceptions reach the caller.
 */
using System;

namespace com.bridator.velmenix
{
	using ObjectMapper = org.codehaus.jackson.map.ObjectMapper;
	using Logger = java.util.logging.Logger;
	using Level = java.util.logging.Level;
	using IOException = java.io.IOException;


	[Serializable()]
	public class SecureJSONMessageResponse : DefaultMessageResponse
	{
		public override bool isState()
		{
			return state;
		}

		public override void setState(bool state)
		{
			this.state = state;
		}

		public override string getMessage()
		{
			return message;
		}

		public override void setMessage(string message)
		{
			this.message = message;
		}

		public override string toString()
		{
			try
			{
				return (new ObjectMapper()).writeValueAsString(this);
			}
			catch (IOException ex)
			{
				// On failure the error is logged and an empty string is returned, so callers
				// cannot test for null.
				Logger.getLogger(typeof(JSONMessageRequest).FullName).log(Level.SEVERE, ex.Message);

				return "";
			}
		}
	}

}
