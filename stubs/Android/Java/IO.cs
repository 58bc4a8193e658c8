// Stand-in for Java.IO (Android host): written from this repository's callers; not the real API.
using System.IO;

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }

    /// <summary>A path on the machine's file system.</summary>
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public File ParentFile => System.IO.Path.GetDirectoryName(AbsolutePath) is { } parent ? new File(parent) : null;

        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);

        public long Length() => System.IO.File.Exists(Path) ? new FileInfo(Path).Length : 0;

        public bool Mkdir()
        {
            if (Exists() || ParentFile == null || !Directory.Exists(ParentFile.Path))
            {
                return false;
            }

            Directory.CreateDirectory(Path);
            return true;
        }

        public bool Mkdirs()
        {
            if (Exists())
            {
                return false;
            }

            Directory.CreateDirectory(Path);
            return true;
        }

        public bool CreateNewFile()
        {
            if (Exists())
            {
                return false;
            }

            // If the parent directory is missing, .NET throws DirectoryNotFoundException here,
            // unlike Java, which throws an IOException.
            using (System.IO.File.Create(Path))
            {
            }

            return true;
        }

        public override string ToString() => Path;
    }

    /// <summary>Java reading over a .NET stream: Read returns -1 at the end.</summary>
    public class InputStream : Java.Lang.Object
    {
        protected InputStream(Stream stream)
        {
            BaseStream = stream;
        }

        protected Stream BaseStream { get; }

        public int Read(byte[] buffer) => Read(buffer, 0, buffer.Length);

        public virtual int Read(byte[] buffer, int offset, int length)
        {
            if (length == 0)
            {
                return 0;
            }

            var read = BaseStream.Read(buffer, offset, length);
            return read == 0 ? -1 : read;
        }

        public virtual int Available() => BaseStream.CanSeek ? (int)(BaseStream.Length - BaseStream.Position) : 0;

        public virtual void Close() => BaseStream.Dispose();

        protected override void Dispose(bool disposing) => Close();
    }

    public class FilterInputStream : InputStream
    {
        protected FilterInputStream(Stream stream) : base(stream)
        {
        }
    }

    public class BufferedInputStream : FilterInputStream
    {
        public BufferedInputStream(Stream stream) : base(new BufferedStream(stream))
        {
        }

        public BufferedInputStream(Stream stream, int size) : base(new BufferedStream(stream, size))
        {
        }
    }

    public class FileInputStream : InputStream
    {
        /// <summary>
        /// A missing file throws .NET's FileNotFoundException rather than Java's, so handlers
        /// catching Java.IO exceptions will not see it.
        /// </summary>
        public FileInputStream(File file) : base(System.IO.File.OpenRead(file.Path))
        {
        }
    }

    public class OutputStream : Java.Lang.Object
    {
        protected OutputStream(Stream stream)
        {
            BaseStream = stream;
        }

        protected Stream BaseStream { get; }

        public void Write(byte[] buffer) => Write(buffer, 0, buffer.Length);

        public virtual void Write(byte[] buffer, int offset, int length) => BaseStream.Write(buffer, offset, length);

        public virtual void Flush() => BaseStream.Flush();

        public virtual void Close() => BaseStream.Dispose();

        protected override void Dispose(bool disposing) => Close();
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(string path) : base(System.IO.File.Create(path))
        {
        }
    }

    public class FilterOutputStream : OutputStream
    {
        protected FilterOutputStream(Stream stream) : base(stream)
        {
        }
    }

    public class DataOutputStream : FilterOutputStream
    {
        public DataOutputStream(Stream stream) : base(stream)
        {
        }

        /// <summary>Writes the low byte of each character.</summary>
        public void WriteBytes(string text)
        {
            var bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                bytes[i] = (byte)text[i];
            }

            Write(bytes);
        }
    }
}
