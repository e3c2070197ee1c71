using FenveRen.Core.Behaviours;
using FenveRen.Core.States;
using UnityEngine;

namespace FenveRen.Equipment.Controllers
{
    public class WeaponController : MonoBehaviour
    {
        /// <summary>
        /// Puts the AnimatorBehaviour on this object into its attack state.
        /// </summary>
        public void StartAction()
        {
            GetComponent<AnimatorBehaviour>().SetState(AnimatorState.Attack, true);
        }
    }
}
