/*
 * A breakable object. On Destruct it plays its particle effect and sound, and spawns experience
 * and coin drops through CollectableManager.Instance. It then hides itself and is destroyed once
 * the sound has had time to finish.
 */
using FenveRen.Core.Managers;
using UnityEngine;

namespace FenveRen.Core.Items
{
    public class DestructableItem : MonoBehaviour
    {
        public GameObject particleObject;
        public AudioClip soundEffect;

        private GameObject particles;
        private ParticleSystem particleSystem;

        private void Start()
        {
            // The particle system is spawned at Start as a stopped child, ready to play on
            // Destruct.
            particles = Instantiate(particleObject.gameObject);
            particles.transform.SetParent(transform);
            particles.transform.position = transform.position;

            particleSystem = particles.GetComponent<ParticleSystem>();

            particleSystem.Stop();
        }

        public void Destruct()
        {
            particleSystem.Play();
            
            GameManager.GetInstance<AudioManager>().PlayEffect(soundEffect);

            CollectableManager.Instance.OutputCollectable(CollectableType.Experience, UnityEngine.Random.Range(1, 1), transform.position);
            // The int overload excludes its upper bound, so this drops 1 or 2 coins.
            CollectableManager.Instance.OutputCollectable(CollectableType.Coin, UnityEngine.Random.Range(1, 3), transform.position);

            // Removing the renderer and collider makes the object vanish and stop colliding at
            // once, while the child particles keep playing until the delayed destroy.
            Destroy(GetComponent<MeshRenderer>());
            Destroy(GetComponent<MeshCollider>());

            // The delay equals the clip length; for example, a 1.5 s clip keeps the object alive
            // for 1.5 s.
            Destroy(gameObject, soundEffect.length);
        }
    }
}
