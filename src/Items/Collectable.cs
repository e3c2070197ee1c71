/*
 * A pickup collected when an object tagged "Player" enters its trigger. Collect plays the sound,
 * applies the value through the overridable UpdateValue, posts a notification and destroys the
 * object. The base UpdateValue does nothing, so subclasses such as Coin and Special decide the
 * effect.
 */
using FenveRen.Core.Managers;
using FenveRen.Core.Notifications;
using UnityEngine;

namespace FenveRen.Core.Items
{
    public class Collectable : MonoBehaviour, INotify
    {
        public int value;
        public CollectableType type;
        public AudioClip soundEffect;

        public void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.tag == "Player")
            {
                Collect();
            }
        }

        public void Collect()
        {
            PlaySound();
            UpdateValue();
            Notify();

            // Destroy takes effect at the end of the frame, after the steps above have run.
            Destroy(gameObject);
        }

        public virtual void UpdateValue()
        {

        }

        public void PlaySound()
        {
            GameManager.GetInstance<AudioManager>().PlayEffect(soundEffect);
        }

        public virtual void Notify()
        {
            GameManager.GetInstance<NotificationManager>().Add(GetIcon(), "You found a collectable!", "" + type);
        }

        public virtual Sprite GetIcon()
        {
            return Resources.Load<Sprite>("Icons/Stats/Collectable");
        }
    }
}
