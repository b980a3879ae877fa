using UnityEngine;

public class AGameUtils {

	public static string feedbackAddress = "feedback@example.com";

	/// <summary>
	/// Opens the player's mail app with a feedback mail to feedbackAddress.
	/// </summary>
	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:" + feedbackAddress + "?subject=Feedback");
	}
}
