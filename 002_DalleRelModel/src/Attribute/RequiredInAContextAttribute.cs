using DalleRel.Model._Base;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace DalleRel.Model.Attribute
{
    /// <summary>
    /// N.B. Needs to be onleast placed on Job, ConsignertItem and ConsignmentItemLeg classes.
    /// 
    /// Indicates that the annotated property must contain a value or the database will not allow the value to be NULL.
    /// E.g Nullable<int> attribute should default to a value of zero e.g. int's initialisation
    /// Note class must overrite IsValidContext to perform context specific validation
    /// Useful for sending information ot backoffice for the purpose of editing
    /// 
    /// If this attribute is placed against a primitive type e.g. int?, an error message maust be provided.
    /// Use the declarative syntax on the caller to provide this
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple =true)]
    public class RequiredInAContextAttribute : System.ComponentModel.DataAnnotations.RequiredAttribute
    {
        /// <summary>
        /// Usage of AppName for determining if required attribute is okay to run
        /// 
        /// if appname is empty, always run validation
        /// If DomainConfiguration is really used, the context should be specified by the DomainConfiguration instead
        /// 
        /// </summary>
        public string[] AppName { get; set; }

        /// <summary>
        /// With no AppName, the required check always runs. With AppName set, the
        /// context must hold the app name under Constants.Validation.AppnNameRequiredDataKey, or
        /// this throws. The required check then runs only for a listed app, and every other app
        /// gets success.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // if app is nothing though, means executes validation
            if ((AppName != null) && (AppName.Length > 0))
            {
                if (!validationContext.Items.ContainsKey(Constants.Validation.AppnNameRequiredDataKey)) throw new InvalidOperationException("Validation context does not have enough data to validate specified condition! [" + Constants.Validation.AppnNameRequiredDataKey + "]");
                // The match is an exact, case-sensitive comparison against the item's ToString().
                if (AppName.Contains(validationContext.Items[Constants.Validation.AppnNameRequiredDataKey].ToString())) return base.IsValid(value, validationContext);
            }
            else return base.IsValid(value, validationContext);

            return ValidationResult.Success;
        }

    }
}//end of ns
