/*
 * Defines a Java-style checked exception that carries only a message. Its protected constructor
 * lets .NET serialization rebuild an instance from SerializationInfo.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace com.bridator.velmenix.utils
{
	[Serializable]
	public class AESKeyNotFoundException : java.lang.Exception
	{
		[LineNumberTable(new byte[] { 159, 157, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AESKeyNotFoundException(string message) : base(message)
		{
		}
		
		[HideFromJava]
		protected AESKeyNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
