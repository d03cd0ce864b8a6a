/*
 * A response rendered as XML: Root marks the class as a Simple XML root, and toString has a new
 * Persister write the state and message elements into a StringWriter, whose buffer becomes the
 * result.
 */
using System;
using StringWriter = java.io.StringWriter;
using Logger = java.util.logging.Logger;
using Level = java.util.logging.Level;

namespace com.bridator.velmenix
{
	using org.simpleframework.xml;
	using Persister = org.simpleframework.xml.core.Persister;

	[Serializable()]
	[Root]
	public class XMLMessageResponse : DefaultMessageResponse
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
				StringWriter writer = new StringWriter();

				(new Persister()).write(this, writer);

				return writer.getBuffer().ToString();
			}
			catch (java.lang.Exception ex)
			{
				// Writing failures are logged with the exception attached and fall through to
				// null, unlike the JSON types, which return an empty string.
				Logger.getLogger(typeof(XMLMessageRequest).FullName).log(Level.SEVERE, null, ex);
			}
			return null;
		}
	}

}
