using UnityEngine;
using UnityStandardAssets.Cameras;

namespace FenveRen.Core.Cinematics {
    /// <summary>
    /// Holds no state or behaviour; CinematicManager lists components of this type.
    /// </summary>
    public class Cinematic: MonoBehaviour {
        // Use this for initialization
        void Start () {
            
        }
        // Update is called once per frame
        void Update () {

        }
    }
}
