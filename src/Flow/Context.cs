/*
 * The two scopes an Adjust can name: the scene or the level.
 */
namespace FenveRen.Core.Flow {
	public enum Context { Scene, Level }
}
