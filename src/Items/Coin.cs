/*
 * A Collectable that adds its value as money to the player entity, with its own notification text
 * and currency icon.
 */
using FenveRen.Core.Managers;
using FenveRen.Core.Notifications;
using UnityEngine;

namespace FenveRen.Core.Items
{
    public class Coin : Collectable
    {
        public override void UpdateValue()
        {
            GameManager.GetInstance<PlayerManager>().GetEntity().onAddMoney.Invoke(value);
        }

        public override void Notify()
        {
            // The empty-string concatenation turns the CollectableType into its enum name for the
            // notification.
            GameManager.GetInstance<NotificationManager>().Add(GetIcon(), "You collected a coin.", "" + type);
        }

        public override Sprite GetIcon()
        {
            return Resources.Load<Sprite>("Icons/Items/Currency");
        }
    }
}
