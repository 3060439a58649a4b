namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// The stored eMail account used to send set lists; AccountID -1 means not yet saved.
    /// </summary>
    public class SmtpConfig
    {
        public int AccountID { get; set; } = -1;
        public string Host { get; set; }
        public int Port { get; set; } = 25;
        public string UserID { get; set; }
        public string PassWord { get; set; }
        public string FromEmailAddress { get; set; }
        public string DisplayName { get; set; }
        public bool UseSSL { get; set; }
    }
}
