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
			this.@type = type;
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
				// The instance is built only to pick the format from its runtime type, so type
				// needs an accessible no-argument constructor. A type matching none of the six
				// classes comes back as this blank instance, unparsed.
				obj = @type.newInstance(GetCallerId());
				if (obj is JSONMessageRequest || obj is JSONMessageResponse)
				{
					obj = mapper.readValue(data, getType());
				}
				else if (obj is SecureJSONMessageRequest || obj is SecureJSONMessageResponse)
				{
					java.lang.System.@out.println(new StringBuilder().append("serial: ").append(serial).toString());
					// A null entry means no key exchange was requested for this serial, and a null
					// key means the key is missing or expired. Both end as
					// AESKeyNotFoundException.
					NORLAZOKey norlaZoKey = NORLAZOSingleton.getInstance().get(serial);
					if (norlaZoKey == null)
					{
						string message = "No se ha solicitado el intercambio de llaves";
						throw new AESKeyNotFoundException(message);
					}
					SecretKeySpec secretKeySpec = norlaZoKey.getKey();
					if (secretKeySpec == null)
					{
						string message2 = "No se encontró llave o expiró";
						throw new AESKeyNotFoundException(message2);
					}
					java.lang.System.@out.println("LLAVE CARGADA");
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
			catch (System.Exception ex3)
			{
				Exception ex5 = ByteCodeHelper.MapException<Exception>(ex3, ByteCodeHelper.MapFlags.None);
				if (ex5 == null)
				{
					throw;
				}
				Logger.getLogger(ClassLiteral<ParserManager>.Value.getName(), GetCallerId()).log(Level.SEVERE, (string)null, ex5);
				// The class test is exact, so only AESKeyNotFoundException itself reaches the
				// caller. Subclasses and other errors are only logged, and the method returns null.
				obj = null;
				if (Object.instancehelper_equals(Object.instancehelper_getClass(ex5), ClassLiteral<AESKeyNotFoundException>.Value))
				{
					string message3 = Throwable.instancehelper_getMessage(ex5);
					throw new AESKeyNotFoundException(message3);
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
			serializer = (Serializer)new Persister();
			// The naming strategy is set on the shared static mapper, so it applies to every JSON
			// parse in this class.
			mapper.setPropertyNamingStrategy((PropertyNamingStrategy)new PropertyNamingCusto());
		}
		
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
