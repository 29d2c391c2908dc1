namespace Dallerel.Model.Public.DeviceInfo
{
    /// <summary>
    /// Device details as the mobile app reports them, with lower-case names; cordova is the shell.
    /// </summary>
    public class DeviceInfoDTO
    {
        public string name { get; set; }
        public string cordova { get; set; }
        public string platform { get; set; }
        public string uuid { get; set; }
        public string version { get; set; }
        public string model { get; set; }
        public string manufacturer { get; set; }
        public string serial { get; set; }
    }
}
