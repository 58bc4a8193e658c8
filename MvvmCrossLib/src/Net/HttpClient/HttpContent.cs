namespace MvvmCrossLib.Net.HttpClient
{
    public enum ContentFileType
    {
        None,
        Jpeg,
        Png,
        Audio3GP
    }

    /// <summary>
    /// One form field. With a FileType other than None it is a file part: ContentValue is then the
    /// file name sent and FilePath the file read.
    /// </summary>
    public class HttpContent
    {
        public HttpContent(string name, string value)
        {
            ContentName = name;
            ContentValue = value;
        }

        public string ContentName { get; set; }
        public string ContentValue { get; set; }
        public ContentFileType FileType { get; set; }
        public string FilePath { get; set; }

        public string GetFileTypeString()
        {
            switch (FileType)
            {
                case ContentFileType.Jpeg:
                    return "image/jpeg";
                case ContentFileType.Png:
                    return "image/png";
                case ContentFileType.Audio3GP:
                    return "audio/3gpp";
                default:
                    return "text/plain";
            }
        }
    }
}
