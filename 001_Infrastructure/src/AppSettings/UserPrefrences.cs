/*
 * Exposes a single start-up view setting under the View category, keyed StartUpView.
 */
namespace Infrastructure.AppSettings
{
	public class UserPrefrences
	{
		public static class View
		{
			public static ProfileAppSetting StartUpView = new ProfileAppSetting(AppSettings.enProfileSettingsType.View, "StartUpView");
		}

	}
}
