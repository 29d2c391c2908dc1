/*
 * Holds message-type names as read-only properties; LegDonePending returns its own name.
 */
namespace Dallerel.Model.Message {

	public static class MessageTypes
	{

        

        public static string LegDonePending { get { return "LegDonePending"; } }


	}

}
