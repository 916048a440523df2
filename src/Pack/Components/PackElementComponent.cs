/*
 * Carries the level identifier of a pack screen tile; it is read when the tile is selected.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Pack.Components
{
    public class PackElementComponent : MonoBehaviour
    {
        public Guid LevelId { get; set; }
    }
}
