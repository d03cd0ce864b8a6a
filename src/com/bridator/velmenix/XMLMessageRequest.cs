/*
 * A request rendered as XML: Root marks the class as a Simple XML root, and toString has a new
 * Persister write the inherited Element fields into a StringWriter, whose buffer becomes the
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
	public class XMLMessageRequest : DefaultMessageRequest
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
				StringWriter writer = new StringWriter();

				(new Persister()).write(this, writer);

				return writer.getBuffer().ToString();
			}
			catch (java.lang.Exception ex)
			{
				// Any Java exception from writing is logged with the exception attached, and the
				// method then returns null.
				Logger.getLogger(typeof(XMLMessageRequest).FullName).log(Level.SEVERE, null, ex);
			}
			return null;
		}
	}

}
