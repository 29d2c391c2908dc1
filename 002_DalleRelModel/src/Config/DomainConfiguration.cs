/*
 * Names each database setting as a group and key pair held in a DomainConfigurationDetails,
 * grouped by area in nested static classes. Some entries also declare the values the setting may
 * hold, as string constants or enums. Messages.NotConfigured turns a pair into the error text
 * shown when the setting is absent.
 */
namespace DalleRel.Model.Config
{
    /// <summary>
    /// Provides standard programmer access to values set in the database table "DomainConfiguration".  
    /// If a config value is not found, 
    ///     for Backoffice: a failure message is displayed to indicate that the is necessary to be configured,
    ///     for Mobility application:  some default standard value will be used.
    /// 
    /// Allows parameters affecting how logic is performed to be sent to both mobility devices and the backoffice
    /// </summary>
    public static class DomainConfiguration
    {
        public static class ProgramOption
        {
            /// <summary>
            /// These two properties build a new details object on every read, unlike the Details
            /// fields below, which are created once and shared by every reader.
            /// </summary>
            public static DomainConfigurationDetails RevokedStatusType { get { return new DomainConfigurationDetails() { GroupName = "ProgramOption", KeyName = "RevokedStatusType" }; } }
            /// <summary>
            /// The number used for the sundry legs (e.g. 9)
            /// </summary>
            public static DomainConfigurationDetails SUNDRYLegNo { get { return new DomainConfigurationDetails() { GroupName = "ProgramOption", KeyName = "SUNDRYLegNo" }; } }

            public static class WhichConNote
            {
                /// <summary>
                /// A single shared instance; changing its GroupName or KeyName affects every later
                /// lookup that uses it.
                /// </summary>
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "ProgramOption", KeyName = "WhichConNote" };
                /// <summary>
                /// String values this setting may hold.
                /// </summary>
                public struct Values
                {
                    public const string Item = "Item";
                    public const string Leg = "Leg";
                }
            }//end

            public static class ShowWhichNotes
            {
                /// <summary>
                /// The key is "WhichNotes", not the class name, so lookups use that text.
                /// </summary>
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "ProgramOption", KeyName = "WhichNotes" };
                public struct Values
                {
                    public const string Item = "Item";
                    public const string Leg= "Leg";
                }
            }//end
        }//end of class ProgramOptions

        public static class Messages
        {
            public static string NotConfigured(DomainConfigurationDetails configDetails)
            {
                // For example, Dispatch.StoreRelease gives "Configuration Dispatch.StoreRelease
                // has not been set in customer DB!".
                return "Configuration " + configDetails.FullName + " has not been set in customer DB!";
            }
        }//end

        public static class Profile
        {
            public static class IdentityRule
            {
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "Profile", KeyName = "IdentityRule" };

                /// <summary>
                /// FleetNo is 0 and FleetNo_Driver is 1, so an unset enum value reads as FleetNo.
                /// </summary>
                public enum Value
                {
                    FleetNo = 0,
                    FleetNo_Driver = 1,
                }
            }//end of class 
        }//end of class

        public static class Dispatch
        {
            public static class ShowDoneDates
            {
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "Dispatch", KeyName = "ShowDoneDates" };

                public enum Value
                {
                    /// <summary>
                    /// Yes is 0, so default(Value) means Yes.
                    /// </summary>
                    Yes = 0,
                    No = 1,
                }
            }//end of class 

            public static class AllocationIdentifier
            {
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "Dispatch", KeyName = "AllocationIdentifier" };

                public enum Value
                {
                    FleetNo = 0,
                    FleetNo_Driver = 1,
                }
            }//end of class 

            public static class StoreRelease
            {
                /// <summary>
                /// No allowed values are declared for this key.
                /// </summary>
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "Dispatch", KeyName = "StoreRelease" };                
            }

            public static class StoreAccept
            {
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "Dispatch", KeyName = "StoreAccept" };
            }

            
            public static class StoreTracingEnabled
            {
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "Dispatch", KeyName = "StoreTracingEnabled" };
                
                /// <summary>
                /// With implicit numbers, True is 0 and False is 1, the reverse of a bool-to-int
                /// conversion. default(Value) is True.
                /// </summary>
                public enum Value
                {
                    True,
                    False
                }
            }


        }//end of class

        public static class MobilityConfig
        {
            public static class AllowMobileDeviceToUpdateFleetOnLeg
            {
                /// <summary>
                /// The MobilityConfig keys declare only the lookup pair and no value type.
                /// </summary>
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "MobilityConfig", KeyName = "AllowMobileDeviceToUpdateFleetOnLeg" };
            }
            public static class NumberOfSynchronisationErrors
            {
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "MobilityConfig", KeyName = "NumberOfSynchronisationErrors" };
            }

            public static class PerformRemovalOfICCPROFILE
            {
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "MobilityConfig", KeyName = "PerformRemovalOfICCPROFILE" };
            }

        }

        public static class WebAPI
        {
            public static class PrintJobItemLabelsMaxCopiesToPrint
            {
                /// <summary>
                /// Only the key is declared; the meaning of the stored number is left to the
                /// reader.
                /// </summary>
                public static DomainConfigurationDetails Details = new DomainConfigurationDetails() { GroupName = "WebAPI", KeyName = "PrintJobItemLabelsMaxCopiesToPrint" };
            }

        }
    }//end of class	
}//end of ns
