/*
 * Builds the fixed English sentences used as log text for property changes and for actions on
 * domain objects, by joining the given values into literal text; none of the methods keep state,
 * so they can be called in any order.
 */
namespace DalleRel.Model.Logging
{
    using DalleRel.Model._Base;
    using System;
    using System.Linq;

    public static class LogMessenger
    {
        public static string PropertyChangeMessage(string propname, string from, string to)
        {
            return "The value of " + propname + " has been changed from '" + from + "' to '" + to + "'.";
        }

        public static string PropertyChangeUnauthorisedMessage(string propname)
        {
            return "Unauthorised attempt to change " + propname + " value!";
        }

        /// <summary>
        /// Only the action name is lowercased here; the unauthorised variant below keeps the
        /// action's original casing.
        /// </summary>
        public static string ObjectSuccessAction(enDomaiModels objectName, enLogSupportedActions actionName, string UID)
        {
            return objectName.ToString() + " with UID = '" + UID + "' has been successfully " + actionName.ToString().ToLower() + "!";
        }

        public static string ObjectUnauthorisedAction(enDomaiModels objectName, enLogSupportedActions actionName)
        {
            return "Unauthorised " + actionName.ToString() + " action has been denied to perform on " + objectName.ToString();
        }
    }
}
