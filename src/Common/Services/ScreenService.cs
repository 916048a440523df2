/*
 * Gives the top corners of the main orthographic camera's view in world units.
 */
namespace Assets.Scripts.Common.Services
{
    using UnityEngine;

    public static class ScreenService
    {
        public static Vector3 GetLeftTop()
        {
            float halfHeight = Camera.main.orthographicSize;
            // orthographicSize is half the view height and aspect is width over height. For
            // example, size 5 and aspect 0.5625 give a half width of 2.8125 and a left top of
            // (-2.8125, 5). These values assume the camera is centred on the origin.
            float halfWidth = halfHeight*Camera.main.aspect;
            return new Vector3(-1*halfWidth, halfHeight);
        }

        public static Vector3 GetRightTop()
        {
            float halfHeight = Camera.main.orthographicSize;
            float halfWidth = halfHeight*Camera.main.aspect;
            return new Vector3(halfWidth, halfHeight);
        }
    }
}
