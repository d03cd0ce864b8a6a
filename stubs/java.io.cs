// Stand-in for the java.io and java.math classes that this project calls through IKVM, which no
// registry here serves. ObjectOutputStream and ObjectInputStream keep a format of their own for
// the BigIntegers that RSA stores: one line of decimal digits each.
using System.Text;

namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException(string message) : base(message)
		{
		}
	}

	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message)
		{
		}
	}

	public class File
	{
		internal readonly string path;

		public File(string pathname)
		{
			path = pathname;
		}
	}

	public class InputStream
	{
		internal System.IO.Stream stream;

		public virtual void close()
		{
			stream.Dispose();
		}
	}

	public class OutputStream
	{
		internal System.IO.Stream stream;

		public virtual void close()
		{
			stream.Dispose();
		}
	}

	public class FileInputStream : InputStream
	{
		/// <summary>
		/// A missing file gives a plain IOException here, where Java gives FileNotFoundException.
		/// Only System.IO.IOException is caught, so a denied access escapes as .NET's
		/// UnauthorizedAccessException.
		/// </summary>
		public FileInputStream(File file)
		{
			try
			{
				stream = System.IO.File.OpenRead(file.path);
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}
	}

	public class FileOutputStream : OutputStream
	{
		public FileOutputStream(string name)
		{
			try
			{
				stream = System.IO.File.Create(name);
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}
	}

	public class BufferedOutputStream : OutputStream
	{
		public BufferedOutputStream(OutputStream @out)
		{
			stream = new System.IO.BufferedStream(@out.stream);
		}
	}

	public class ObjectOutputStream : OutputStream
	{
		public ObjectOutputStream(OutputStream @out)
		{
			stream = @out.stream;
		}

		public void writeObject(object obj)
		{
			byte[] line = Encoding.ASCII.GetBytes(obj + "\n");
			stream.Write(line, 0, line.Length);
		}
	}

	public class ObjectInputStream : InputStream
	{
		private readonly System.IO.StreamReader reader;

		public ObjectInputStream(InputStream @in)
		{
			stream = @in.stream;
			reader = new System.IO.StreamReader(stream, Encoding.ASCII);
		}

		public object readObject()
		{
			System.Numerics.BigInteger value;
			if (!System.Numerics.BigInteger.TryParse(reader.ReadLine(), out value))
				throw new IOException("No BigInteger at this point of the stream");
			return new java.math.BigInteger(value);
		}
	}

	public class StringWriter
	{
		private readonly java.lang.StringBuffer buffer = new java.lang.StringBuffer();

		public java.lang.StringBuffer getBuffer()
		{
			return buffer;
		}
	}

	public class PrintStream
	{
		public void println(string x)
		{
			System.Console.WriteLine(x ?? "null");
		}
	}
}

namespace java.math
{
	public class BigInteger
	{
		internal readonly System.Numerics.BigInteger value;

		internal BigInteger(System.Numerics.BigInteger value)
		{
			this.value = value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}
}
