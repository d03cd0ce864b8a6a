// Stand-in for the java.util, java.util.logging and java.text classes that this project calls
// through IKVM, which no registry here serves; each does its work with .NET's own classes.
using System;
using System.Globalization;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();
	}

	public interface Collection
	{
		int size();

		Iterator iterator();
	}

	public interface List : Collection
	{
		bool add(object element);

		object get(int index);
	}

	public class ArrayList : List
	{
		internal readonly System.Collections.Generic.List<object> elements;

		public ArrayList() : this(10)
		{
		}

		public ArrayList(int initialCapacity)
		{
			if (initialCapacity < 0)
				throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
			elements = new System.Collections.Generic.List<object>(initialCapacity);
		}

		public virtual bool add(object element)
		{
			elements.Add(element);
			return true;
		}

		public virtual bool addAll(Collection c)
		{
			for (Iterator i = c.iterator(); i.hasNext();)
				add(i.next());
			return c.size() != 0;
		}

		public virtual object get(int index)
		{
			return elements[index];
		}

		public virtual int size()
		{
			return elements.Count;
		}

		public virtual Iterator iterator()
		{
			return new Itr(this);
		}

		private sealed class Itr : Iterator
		{
			private readonly ArrayList list;
			private int cursor;

			internal Itr(ArrayList list)
			{
				this.list = list;
			}

			public bool hasNext()
			{
				return cursor < list.size();
			}

			public object next()
			{
				// Past the end this throws .NET's ArgumentOutOfRangeException, not Java's
				// NoSuchElementException, and changes made to the list during iteration go
				// unnoticed.
				return list.get(cursor++);
			}
		}
	}

	public static class Collections
	{
		public static void shuffle(List list, Random rnd)
		{
			// Any List that is not this ArrayList gives an InvalidCastException, where Java
			// shuffles any List.
			System.Collections.Generic.List<object> elements = ((ArrayList)list).elements;
			for (int i = elements.Count - 1; i > 0; i--)
			{
				int j = rnd.nextInt(i + 1);
				object swap = elements[i];
				elements[i] = elements[j];
				elements[j] = swap;
			}
		}
	}

	public class Random
	{
		public virtual int nextInt(int bound)
		{
			// Draws from .NET's cryptographic generator, not Java's seeded one. A bound of zero or
			// less throws ArgumentOutOfRangeException instead of IllegalArgumentException.
			return System.Security.Cryptography.RandomNumberGenerator.GetInt32(bound);
		}
	}

	public static class Arrays
	{
		public static byte[] copyOf(byte[] original, int newLength)
		{
			byte[] copy = new byte[newLength];
			Array.Copy(original, copy, Math.Min(original.Length, newLength));
			return copy;
		}
	}

	/// <summary>
	/// The standard alphabet with padding; a character outside it is an IllegalArgumentException.
	/// </summary>
	public static class Base64
	{
		public static Encoder getEncoder()
		{
			return new Encoder();
		}

		public static Decoder getDecoder()
		{
			return new Decoder();
		}

		public sealed class Encoder
		{
			public string encodeToString(byte[] src)
			{
				return Convert.ToBase64String(src);
			}
		}

		public sealed class Decoder
		{
			public byte[] decode(string src)
			{
				try
				{
					return Convert.FromBase64String(src);
				}
				catch (FormatException e)
				{
					throw new java.lang.IllegalArgumentException(e.Message);
				}
			}

			public byte[] decode(byte[] src)
			{
				return decode(System.Text.Encoding.ASCII.GetString(src));
			}
		}
	}

	/// <summary>
	/// Knows the one pattern that the project formats with: %02x of a Byte.
	/// </summary>
	public sealed class Formatter
	{
		private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

		public Formatter format(string format, params object[] args)
		{
			if (format != "%02x")
				throw new java.lang.IllegalArgumentException("Unsupported format: " + format);
			text.Append(((java.lang.Byte)args[0]).value.ToString("x2"));
			return this;
		}

		public string toString()
		{
			return text.ToString();
		}

		public void close()
		{
		}
	}

	public class Date
	{
		private readonly long time;

		public Date() : this(java.lang.System.currentTimeMillis())
		{
		}

		internal Date(long time)
		{
			this.time = time;
		}

		public long getTime()
		{
			return time;
		}
	}
}

namespace java.util.logging
{
	public sealed class Level
	{
		public static readonly Level SEVERE = new Level("SEVERE");
		public static readonly Level INFO = new Level("INFO");

		private readonly string name;

		private Level(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// Writes each record on standard error: a line with the level and the message, then the
	/// throwable if there is one.
	/// </summary>
	public class Logger
	{
		public static Logger getLogger(string name)
		{
			// The name is ignored and each call gives a new logger, where Java returns the same
			// logger for the same name.
			return new Logger();
		}

		public static Logger getLogger(string name, ikvm.@internal.CallerID callerId)
		{
			return new Logger();
		}

		public static Logger getAnonymousLogger()
		{
			return new Logger();
		}

		public void severe(string msg)
		{
			log(Level.SEVERE, msg);
		}

		public void info(string msg)
		{
			log(Level.INFO, msg);
		}

		public void log(Level level, string msg)
		{
			log(level, msg, null);
		}

		public void log(Level level, string msg, java.lang.Throwable thrown)
		{
			Console.Error.WriteLine(level + ": " + (msg ?? "null"));
			if (thrown != null)
				java.lang.Throwable.instancehelper_printStackTrace(thrown);
		}
	}
}

namespace java.text
{
	public class ParseException : java.lang.Exception
	{
		public ParseException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Dates in local time, for patterns whose letters mean the same in .NET (ddMMyyyy here); text
	/// that does not fit the pattern is a ParseException.
	/// </summary>
	public class SimpleDateFormat
	{
		private readonly string pattern;

		public SimpleDateFormat(string pattern)
		{
			this.pattern = pattern;
		}

		public java.util.Date parse(string source)
		{
			DateTime date;
			if (!DateTime.TryParseExact(source, pattern, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out date))
				throw new ParseException("Unparseable date: \"" + source + "\"");
			return new java.util.Date(new DateTimeOffset(date).ToUnixTimeMilliseconds());
		}

		public string format(java.util.Date date)
		{
			return DateTimeOffset.FromUnixTimeMilliseconds(date.getTime()).ToLocalTime().ToString(pattern, CultureInfo.InvariantCulture);
		}
	}
}
