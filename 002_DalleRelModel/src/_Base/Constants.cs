/*
 * The key under which the validation context holds the app name, and app name strings that
 * RequiredInAContextAttribute can list.
 */
namespace DalleRel.Model._Base
{
    public static class Constants
    {
        public static class Validation
        {
            /// <summary>
            /// A mutable static field rather than a const, unlike the app names below.
            /// </summary>
            public static string AppnNameRequiredDataKey = "AppName";
        }

        public static class Apps
        {
            public const string FlexiJob_Main = "FlexiJob_Main";
            public const string FreightPlus_Main = "FreightPlus_Main";
            public const string FreightPlus_Courier = "FreightPlus_Courier";
            public const string JobPlus_Main = "JobPlus_Main";
            public const string JobPlus_Med = "JobPlus_Med";
        }
    }//end of class


}
