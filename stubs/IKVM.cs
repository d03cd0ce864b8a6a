// Stand-in for IKVM's runtime, which no registry here serves: the attributes that the converted
// code carries, which only have to compile, and the runtime helpers that it calls.
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers
	{
		Public = 0x0001,
		Private = 0x0002,
		Static = 0x0008,
		Final = 0x0010,
		Super = 0x0020,
		Synthetic = 0x1000
	}

	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers)
		{
		}
	}

	public sealed class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature)
		{
		}
	}

	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(byte[] table)
		{
		}

		public LineNumberTableAttribute(ushort line)
		{
		}
	}

	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file)
		{
		}
	}

	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(string[] classes)
		{
		}
	}

	public sealed class HideFromJavaAttribute : Attribute
	{
	}
}

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public enum MapFlags
		{
			None
		}

		/// <summary>
		/// The exception as a T, or null when it is none (the caller then rethrows it).
		/// </summary>
		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			return x as T;
		}
	}

	public static class ClassLiteral<T>
	{
		public static readonly java.lang.Class Value = new java.lang.Class(typeof(T));
	}
}

namespace ikvm.@internal
{
	public abstract class CallerID
	{
		protected CallerID()
		{
		}
	}
}
