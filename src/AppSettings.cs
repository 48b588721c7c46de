namespace Obsalin
{
    /// <summary>The tool's settings; a new one holds the defaults.</summary>
    public class AppSettings
    {
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string PhoneFormat { get; set; } = App.ListOfPhoneFormat[0];
        /// <summary>Phone initials split with a dot, e.g. 812.813; empty keeps every phone.</summary>
        public string FilterPhoneInitial { get; set; } = "";
        public bool IsSaveOnlyHasPhone { get; set; } = false;
        public int IntervalListMin { get; set; } = 3;
        public int IntervalListMax { get; set; } = 6;
        public int IntervalNextPageMin { get; set; } = 3;
        public int IntervalNextPageMax { get; set; } = 6;
        public int IntervalDetailMin { get; set; } = 3;
        public int IntervalDetailMax { get; set; } = 6;
        /// <summary>Blocked URL patterns, one a line.</summary>
        public string FilterUrls { get; set; } = "";
        /// <summary>Port of the local tool service.</summary>
        public int Port { get; set; } = 5757;

        public AppSettings Clone() => (AppSettings)MemberwiseClone();
    }
}
