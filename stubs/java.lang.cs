// Stand-in for the java.lang classes that this project calls through IKVM, which no registry here
// serves; each does its work with .NET's own classes. Inside this namespace "System" is
// java.lang.System, so .NET's is written global::System.
using System.Runtime.Serialization;
using System.Text;

namespace java.lang
{
	public class Object
	{
		public static bool instancehelper_equals(object obj, object other)
		{
			return obj.Equals(other);
		}

		public static Class instancehelper_getClass(object obj)
		{
			return new Class(obj.GetType());
		}
	}

	/// <summary>
	/// A .NET type seen as a Java class; two Class objects of one type are equal.
	/// </summary>
	public sealed class Class
	{
		internal readonly global::System.Type type;

		internal Class(global::System.Type type)
		{
			this.type = type;
		}

		public string getName()
		{
			return type.FullName.Replace('+', '$');
		}

		/// <summary>
		/// Any failure, such as no public parameterless constructor, becomes a plain
		/// java.lang.Exception carrying .NET's message, unlike Java, which throws
		/// InstantiationException or IllegalAccessException.
		/// </summary>
		public object newInstance(ikvm.@internal.CallerID callerId)
		{
			try
			{
				return global::System.Activator.CreateInstance(type);
			}
			catch (global::System.Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		public override bool Equals(object other)
		{
			return other is Class && ((Class)other).type == type;
		}

		public override int GetHashCode()
		{
			return type.GetHashCode();
		}
	}

	public static class String
	{
		public static byte[] instancehelper_getBytes(string str)
		{
			return Encoding.UTF8.GetBytes(str);
		}

		public static byte[] instancehelper_getBytes(string str, string charsetName)
		{
			Encoding charset;
			try
			{
				charset = Encoding.GetEncoding(charsetName);
			}
			catch (global::System.ArgumentException)
			{
				throw new java.io.UnsupportedEncodingException(charsetName);
			}
			return charset.GetBytes(str);
		}

		public static string newhelper(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}
	}

	public class StringBuilder
	{
		private readonly global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();

		public StringBuilder append(string str)
		{
			text.Append(str ?? "null");
			return this;
		}

		public StringBuilder append(char c)
		{
			text.Append(c);
			return this;
		}

		public string toString()
		{
			return text.ToString();
		}

		public override string ToString()
		{
			return toString();
		}
	}

	public class StringBuffer : StringBuilder
	{
	}

	public sealed class Byte
	{
		internal readonly byte value;

		private Byte(byte value)
		{
			this.value = value;
		}

		public static Byte valueOf(byte b)
		{
			return new Byte(b);
		}
	}

	public sealed class Character
	{
		private readonly char value;

		private Character(char value)
		{
			this.value = value;
		}

		public static Character valueOf(char c)
		{
			return new Character(c);
		}

		public char charValue()
		{
			return value;
		}
	}

	public static class Integer
	{
		public static string toHexString(int i)
		{
			return ((uint)i).ToString("x");
		}
	}

	public class Throwable : global::System.Exception
	{
		public Throwable(string message) : base(message)
		{
		}

		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public string getMessage()
		{
			return Message;
		}

		public void printStackTrace()
		{
			instancehelper_printStackTrace(this);
		}

		public static string instancehelper_getMessage(global::System.Exception e)
		{
			return e.Message;
		}

		/// <summary>
		/// Prints .NET's text for the exception (type, message and stack), not Java's format with
		/// one line per "at" frame.
		/// </summary>
		public static void instancehelper_printStackTrace(global::System.Exception e)
		{
			global::System.Console.Error.WriteLine(e);
		}
	}

	public class Exception : Throwable
	{
		public Exception(string message) : base(message)
		{
		}

		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	public class IllegalArgumentException : Exception
	{
		public IllegalArgumentException(string message) : base(message)
		{
		}
	}

	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream();

		public static long currentTimeMillis()
		{
			return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
