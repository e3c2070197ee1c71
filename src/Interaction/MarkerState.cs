/*
 * Named marker prefab; Marker.SetState looks states up by this name.
 */
using System;
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    [Serializable]
    public class MarkerState
    {
        public string name;
        public GameObject prefab;
    }
}
