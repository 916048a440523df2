/*
 * Settings for AbstractInitializerService: the object spawns at PositionStart and is set to move
 * to PositionEnd, MoveOut reverses the two, and the Shadow fields configure an optional follower.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Models
{
    public class InitializationConfiguration
    {
        public Vector3 PositionStart { get; set; }
        public Vector3 PositionEnd { get; set; }
        public float Delay { get; set; }
        public string Prefab { get; set; }
        public string Tag { get; set; }
        public string Name { get; set; }
        public bool HasShadow { get; set; }
        public string ShadowPrefab { get; set; }
        public Vector3 ShadowScale { get; set; }

    }
}
