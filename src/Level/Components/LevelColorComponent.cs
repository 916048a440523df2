/*
 * Marks a block object with its color, which LevelBlockMatrixService reads into the block's Color
 * string.
 */
namespace Assets.Scripts.Level.Components
{
    using Assets.Scripts.Common.Enumerations;
    using UnityEngine;

    public class LevelColorComponent : MonoBehaviour
    {
        public ObjectColor Color = ObjectColor.Undefined;
    }
}
