/*
 * A Collectable that raises the player entity's onAddCollectable event instead of adding a numeric
 * value.
 */
using FenveRen.Core.Managers;

namespace FenveRen.Core.Items
{
    public class Special : Collectable
    {
        public override void UpdateValue()
        {
            GameManager.GetInstance<PlayerManager>().GetEntity().onAddCollectable.Invoke();
        }
    }
}
