/*
 * Something that reports whether its condition is currently met.
 */
namespace FenveRen.Core.Interfaces {
	public interface IConditional {
		bool CheckForCondition();
	}
}
