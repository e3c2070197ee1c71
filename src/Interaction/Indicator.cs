/*
 * Serializable settings for an indicator prefab spawned under an Interactable: a local position
 * and an Euler rotation in degrees.
 */
using System;
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    [Serializable]
    public class Indicator
    {
        public GameObject prefab;
        public Vector3 position = Vector3.zero;
        public Vector3 rotation = Vector3.zero;
    }
}
