/*
 * Turns a message string into an object of the class given at construction, and picks the parsing
 * route by testing what kind of message a fresh instance of that class is. Plain JSON messages go
 * straight to a shared Jackson ObjectMapper. Secure JSON messages first fetch the AES key stored
 * for the caller's serial in NORLAZOSingleton, decrypt the text with Util.AESDecrypt, and then map
 * the JSON. XML messages go to a Simple XML Persister. The mapper and serializer are static, built
 * once in the static constructor and shared by every instance; failures are logged and yield null,
 * except AESKeyNotFoundException itself, which is rethrown.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;

using com.bridator.norlazo.singleton;

using ikvm.@internal;

using java.io;

using java.lang;

using java.util.logging;

using javax.crypto.spec;

using org.codehaus.jackson.map;

using org.simpleframework.xml;

using org.simpleframework.xml.core;

namespace com.bridator.velmenix.utils
{
	[SourceFile("./ParserManager.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class ParserManager : Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/lang/Class<+Ljava/lang/Object;>;")]
		private Class type;
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static ObjectMapper mapper;
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Serializer serializer;
		
		[System.Runtime.CompilerServices.SpecialName]
		private static CallerID callerId;
		
		[Signature("()Ljava/lang/Class<+Ljava/lang/Object;>;")]
		public virtual Class getType()
		{
			return type;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Class<+Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] {
	159, 180, 104, 103
})]
		public ParserManager(Class type)
		{
			this.type = type;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"com.bridator.velmenix.utils.AESKeyNotFoundException"
		}
)]
		[LineNumberTable(new byte[] {
	159, 189, 130, 113, 208, 119, 179, 127,
	5, 134, 104, 99, 176, 135, 99, 144,
	159, 10, 137, 127, 6, 147, 178, 255,
	26, 73, 229, 57, 98, 103, 255, 6,
	69, 226, 60, 98, 127, 2, 115, 146
})]
		public virtual object parse(string data, string serial)
		{
			object obj = null;
			try
			{
				// The target class needs an accessible no-argument constructor; this instance only
				// classifies the type, but if it matches none of the three groups it is returned
				// unparsed.
				obj = type.newInstance(GetCallerId());
				if (obj is JSONMessageRequest || obj is JSONMessageResponse)
				{
					obj = mapper.readValue(data, getType());
				}
				else if (obj is SecureJSONMessageRequest || obj is SecureJSONMessageResponse)
				{
					java.lang.System.@out.println(new StringBuilder().append("serial: ").append(serial).toString());
					// A null entry means no key was ever stored for this serial, which is reported
					// apart from an entry whose key is null.
					NORLAZOKey norlazoKey = NORLAZOSingleton.getInstance().get(serial);
					if (norlazoKey == null)
					{
						throw new AESKeyNotFoundException("No se ha solicitado el intercambio de llaves");
					}
					SecretKeySpec secretKeySpec = norlazoKey.getKey();
					if (secretKeySpec == null)
					{
						throw new AESKeyNotFoundException("No se encontró llave o expiró");
					}
					java.lang.System.@out.println("LLAVE CARGADA");
					// The incoming data is ciphertext; only the decrypted text is JSON that the
					// mapper can read.
					string text = Util.AESDecrypt(data, secretKeySpec);
					obj = mapper.readValue(text, getType());
				}
				else if (obj is XMLMessageRequest || obj is XMLMessageResponse)
				{
					obj = serializer.read(getType(), data);
				}
			}
			catch (IOException ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
				Logger.getLogger(ClassLiteral<ParserManager>.Value.getName(), GetCallerId()).log(Level.SEVERE, Throwable.instancehelper_getMessage(ex));
				obj = null;
			}
			catch (System.Exception ex)
			{
				// Errors that do not map to a Java Exception are rethrown unchanged and skip the
				// logging below.
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				Logger.getLogger(ClassLiteral<ParserManager>.Value.getName(), GetCallerId()).log(Level.SEVERE, null, e);
				// The class test is exact, so only AESKeyNotFoundException itself reaches the
				// caller. Subclasses and other errors are only logged, and the method returns null.
				obj = null;
				if (Object.instancehelper_equals(Object.instancehelper_getClass(e), ClassLiteral<AESKeyNotFoundException>.Value))
				{
					throw new AESKeyNotFoundException(Throwable.instancehelper_getMessage(e));
				}
			}
			return obj;
		}
		
		[LineNumberTable(new byte[] {
	159, 173, 106, 170, 112
})]
		static ParserManager()
		{
			mapper = new ObjectMapper();
			serializer = new Persister();
			// The static constructor runs before any parse call, so every mapping uses this naming
			// strategy.
			mapper.setPropertyNamingStrategy(new PropertyNamingCusto());
		}
		
		/// <summary>
		/// The caller identity is created on first use and then reused for instantiation and
		/// logging.
		/// </summary>
		internal static CallerID GetCallerId()
		{
			if (callerId == null)
			{
				callerId = new ParserManagerCallerId();
			}
			return callerId;
		}
		
		private sealed class ParserManagerCallerId : CallerID
		{
			internal ParserManagerCallerId()
			{
			}
		}
	}
}
