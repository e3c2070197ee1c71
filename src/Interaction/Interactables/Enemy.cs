/*
 * An Interactable whose use starts the action of the WeaponController on the player object, in
 * place of the base interaction.
 */
using FenveRen.Core.Managers;
using FenveRen.Equipment.Controllers;
using UnityEngine;

namespace FenveRen.Core.Interaction.Interactables
{
    public class Enemy : Interactable
    {
        public override void Interact()
        {
            GameManager.GetInstance<PlayerManager>().GetPlayer().GetComponent<WeaponController>().StartAction();
        }
    }
}
