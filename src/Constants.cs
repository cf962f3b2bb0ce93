/// <summary>
/// The analytics strings that the rate pop-up logs.
/// </summary>
public static class Constants {

	public const string GA_CATEGORY_FEEDBACK = "Feedback";
	public const string GA_ACTION_RATE = "Rate";
	public const string GA_ACTION_NOTNOW = "NotNow";
	public const string GA_LABEL_EMAIL = "Email";
	public const string GA_LABEL_STORE = "Store";
	public const string GA_LABEL_NO_FEEDBACK = "NoFeedback";
}
