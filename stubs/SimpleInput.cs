// Replaces the SimpleInput package (on-screen buttons): a button reads as down in the frame the
// host pressed it.
public static class SimpleInput
{
	public static bool GetButtonDown(string button)
	{
		return UnityEngine.Input.buttons.Contains(button);
	}
}
