/*
 * Names the first-person and third-person views that camera settings are kept for.
 */
namespace FenveRen.Core.Display {
	public enum ViewType { FirstPerson, ThirdPerson }
}
