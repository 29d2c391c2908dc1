/*
 * A theme description set once through its constructor, alongside two static default theme names.
 */
using System;

namespace DalleRel.Model.Profile
{
    public class ThemeDM
    {
        public static string DefaultThemeName = "SpDefault";
        public static string DefaultDarkThemeName = "SpDefaultDark";

        public ThemeDM(long id, string name, string spStyle, string kendoStyle, string mainLogo, string displayName = null, bool isStartup = false)
        {
            // A null, empty or whitespace displayName falls back to name, so name "SpDefault" with
            // displayName "  " gives DisplayName "SpDefault".
            if (String.IsNullOrWhiteSpace(displayName))
            {
                DisplayName = name;
            }
            else
            {
                DisplayName = displayName;
            }

            Id = id;
            Name = name;
            SpStyle = spStyle;
            KendoStyle = kendoStyle;
            MainLogo = mainLogo;
            IsStartup = isStartup;
        }

        /// <summary>
        /// Private setters leave the constructor as the only place these values are set.
        /// </summary>
        public long Id { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public string SpStyle { get; private set; }
        public string KendoStyle { get; private set; }
        public string MainLogo { get; private set; }
        public bool IsStartup { get; private set; }
    }
}
