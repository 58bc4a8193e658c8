namespace DorroTra.Core.Helpers
{
    /// <summary>
    /// Input handed to a screen on navigation.
    /// </summary>
    public class NavigationParams
    {
        public string PageTitle { get; set; }
        public string DataUrl { get; set; }
        public int IdModel { get; set; }
    }

    /// <summary>
    /// Result a screen hands back on close; a non-empty AlertMessage means something was saved.
    /// </summary>
    public class NavigationBackParams
    {
        public string AlertMessage { get; set; }
        public int? Id { get; set; }
        public string Name { get; set; }
        public bool AfterLogin { get; set; }
    }
}
