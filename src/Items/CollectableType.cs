/*
 * The kinds of collectable: coins and experience.
 */
namespace FenveRen.Core.Items
{
    public enum CollectableType
    {
        Coin,
        Experience
    }
}
