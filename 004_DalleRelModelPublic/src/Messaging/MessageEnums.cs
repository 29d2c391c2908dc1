/*
 * Holds string constants naming text message providers, currently a single provider key.
 */
namespace DalleRel.Model.Public.Messaging {
    public class MessageEnums {

        public static class TXTMessageProviders {
            public const string BulletinAPI_V1_0 = "BulletinAPI_V1_0";
        }
    }
}
