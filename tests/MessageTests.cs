/*
 * Tests that the request and response message types write their set values as JSON or XML text,
 * and that ParserManager, built from a class literal, parses such text back into the same type or
 * gives null when it cannot read it. The secure JSON types are read only after AES decryption with
 * the key held in NORLAZOSingleton under the serial passed to parse. A missing or expired key
 * throws AESKeyNotFoundException. The singleton is shared state, so tests that need a key register
 * it under their own serial.
 */
using com.bridator.norlazo.singleton;
using com.bridator.velmenix;
using com.bridator.velmenix.utils;
using IKVM.Runtime;
using Xunit;

namespace tests
{
	public class MessageTests
	{
		/// <summary>
		/// Expected text for any Request&lt;T&gt;() built as JSON: fields appear in this order and
		/// amount is written as a string.
		/// </summary>
		private const string Json = "{\"amount\":\"40000\",\"user\":\"u\",\"password\":\"p\",\"tracenumber\":\"t\",\"serial\":\"s\"}";
		private const string Key = "MDEyMzQ1Njc4OWFiY2RlZg==";

		private static T Request<T>() where T : DefaultMessageRequest, new()
		{
			T request = new T();
			request.setAmount("40000");
			request.setUser("u");
			request.setPassword("p");
			request.setTracenumber("t");
			request.setSerial("s");
			return request;
		}

		private static T Response<T>() where T : DefaultMessageResponse, new()
		{
			T response = new T();
			response.setState(true);
			response.setMessage("ok");
			return response;
		}

		/// <summary>
		/// Compares the toString output of both objects, not object identity; serial stays null for
		/// the formats that need no key.
		/// </summary>
		private static void AssertReadsBack<T>(DefaultMessage message, string text, string serial = null)
		{
			object parsed = new ParserManager(ClassLiteral<T>.Value).parse(text, serial);
			Assert.IsType<T>(parsed);
			Assert.Equal(message.toString(), ((DefaultMessage)parsed).toString());
		}

		[Fact]
		public void JsonMessagesWriteTheirBeanProperties()
		{
			Assert.Equal(Json, Request<JSONMessageRequest>().toString());
			Assert.Equal(Json, Request<SecureJSONMessageRequest>().toString());
			// An untouched response writes its default values, false and null.
			Assert.Equal("{\"state\":false,\"message\":null}", new JSONMessageResponse().toString());
		}

		[Fact]
		public void XmlMessagesWriteTheirFields()
		{
			string request = Request<XMLMessageRequest>().toString();
			Assert.Contains("<amount>40000</amount>", request);
			Assert.Contains("<serial>s</serial>", request);
			string response = Response<XMLMessageResponse>().toString();
			Assert.Contains("<state>true</state>", response);
			Assert.Contains("<message>ok</message>", response);
		}

		[Fact]
		public void ParserManagerReadsBackJsonAndXml()
		{
			AssertReadsBack<JSONMessageRequest>(Request<JSONMessageRequest>(), Json);
			// No response constant exists, so the expected text is taken from a freshly built
			// response.
			AssertReadsBack<JSONMessageResponse>(Response<JSONMessageResponse>(), Response<JSONMessageResponse>().toString());
			AssertReadsBack<XMLMessageRequest>(Request<XMLMessageRequest>(), Request<XMLMessageRequest>().toString());
			AssertReadsBack<XMLMessageResponse>(Response<XMLMessageResponse>(), Response<XMLMessageResponse>().toString());
		}

		[Fact]
		public void ParserManagerGivesNullForTextItCannotRead()
		{
			Assert.Null(new ParserManager(ClassLiteral<JSONMessageRequest>.Value).parse("{not json", null));
			Assert.Null(new ParserManager(ClassLiteral<JSONMessageRequest>.Value).parse("{\"unknown\":\"1\"}", null));
			Assert.Null(new ParserManager(ClassLiteral<XMLMessageResponse>.Value).parse("<broken", null));
			NORLAZOSingleton.getInstance().put("S3", new NORLAZOKey(Key));
			// Encrypted under a key other than the one held for S3, so decryption fails and parse
			// gives null instead of throwing.
			string otherKey = Util.AESCrypt(Json, Util.AESkeyFromString("ZmZmE3SmFAh7UfC0BrStCT=="));
			Assert.Null(new ParserManager(ClassLiteral<SecureJSONMessageRequest>.Value).parse(otherKey, "S3"));
		}

		[Fact]
		public void SecureJsonIsReadWithTheKeyHeldForTheSerial()
		{
			NORLAZOSingleton.getInstance().put("S1", new NORLAZOKey(Key));
			AssertReadsBack<SecureJSONMessageRequest>(Request<SecureJSONMessageRequest>(), Util.AESCrypt(Json, Util.AESkeyFromString(Key)), "S1");
			SecureJSONMessageResponse response = Response<SecureJSONMessageResponse>();
			AssertReadsBack<SecureJSONMessageResponse>(response, Util.AESCrypt(response.toString(), Util.AESkeyFromString(Key)), "S1");
		}

		[Fact]
		public void SecureJsonWithoutAValidKeyThrows()
		{
			ParserManager parser = new ParserManager(ClassLiteral<SecureJSONMessageRequest>.Value);
			// An unregistered serial throws even though Json is plain text, so the key lookup
			// fails before the text is read.
			Assert.Equal("No se ha solicitado el intercambio de llaves", Assert.Throws<AESKeyNotFoundException>(() => parser.parse(Json, "unknown")).getMessage());
			NORLAZOKey expired = new NORLAZOKey(Key);
			// A negative lifetime makes the key count as expired as soon as it is stored.
			expired.setExpireAfterSeconds(-1);
			NORLAZOSingleton.getInstance().put("S2", expired);
			Assert.Equal("No se encontró llave o expiró", Assert.Throws<AESKeyNotFoundException>(() => parser.parse(Json, "S2")).getMessage());
		}
	}
}
