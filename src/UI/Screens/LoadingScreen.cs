/*
 * A screen with no behaviour of its own beyond what Screen gives.
 */
namespace FenveRen.Core.UI.Screens
{
	public class LoadingScreen : Screen
	{
	}
}
