namespace Assets.Scripts.Common.Services
{
    using UnityEngine;

    /// <summary>
    /// Returns world-space top corners of the main orthographic camera view at z = 0.
    /// </summary>
    public static class ScreenService
    {
        public static Vector3 GetLeftTop()
        {
            float aspectY = Camera.main.orthographicSize;
            // Half width equals half height (orthographicSize) times aspect; e.g. size 5 at aspect
            // 0.5625 gives x = ±2.8125.
            float aspectX = aspectY*Camera.main.aspect;
            float x = -1*aspectX;
            var v = new Vector3(x, aspectY);
            return v;
        }

        public static Vector3 GetRightTop()
        {
            float aspectY = Camera.main.orthographicSize;
            float aspectX = aspectY*Camera.main.aspect;
            float x = aspectX;
            var v = new Vector3(x, aspectY);
            return v;
        }
    }
}
