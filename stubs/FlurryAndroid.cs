// The analytics and ads plug-in's stand-in: no such service is reached from here, so each call
// does nothing.
public static class FlurryAndroid
{
	public static void enableAppCircle (string callbackScheme)
	{
	}

	public static void onStartSession (string apiKey)
	{
	}

	public static void openCatalog (string hook)
	{
	}

	public static void onEndSession ()
	{
	}
}
