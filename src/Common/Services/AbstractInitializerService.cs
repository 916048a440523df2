/*
 * Spawns prefabs from Resources, sets them up to travel between two points, and later sends them
 * back. Initialize instantiates the object, names and tags it, and attaches a PositionComponent
 * from PositionStart to PositionEnd. When HasShadow is set, it also adds a shadow with a
 * FollowComponent aimed at the object. MoveOut finds the object by name and attaches a
 * PositionComponent for the reverse trip.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Models;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class AbstractInitializerService
    {
        public AbstractInitializerService()
        {
        }

        public static GameObject Initialize(InitializationConfiguration configuration)
        {
            var prefab = Resources.Load(configuration.Prefab, typeof(GameObject)) as GameObject;
            // The copy starts at PositionStart with zero rotation.
            var item = Object.Instantiate(prefab, configuration.PositionStart, Quaternion.Euler(0, 0, 0)) as GameObject;

            if (item == null)
            {
                return null;
            }

            item.tag = configuration.Tag;
            item.name = configuration.Name;
            
            var component = item.AddComponent<PositionComponent>();

            component.Delay = configuration.Delay;
            component.Speed = 20;
            component.MoveStart = configuration.PositionStart;
            component.MoveEnd = configuration.PositionEnd;

            if (!configuration.HasShadow)
            {
                return item;
            }
            
            var shadowPrefab = Resources.Load(configuration.ShadowPrefab, typeof(GameObject)) as GameObject;
            var shadow = Object.Instantiate(shadowPrefab, configuration.PositionStart, Quaternion.Euler(0, 0, 0)) as GameObject;
   
            // A missing shadow does not fail the call; the main object is still returned.
            if (shadow == null)
            {
                return item;
            }

            shadow.transform.localScale = configuration.ShadowScale;
            
            var followComponent = shadow.AddComponent<FollowComponent>();

            followComponent.Target = item;                    

            return item;
        }

        public static void MoveOut(InitializationConfiguration configuration)
        {
            // GameObject.Find matches by name among active objects, so Name must be unique and the
            // object must be active. Each call adds another PositionComponent without removing
            // earlier ones.
            var target = GameObject.Find(configuration.Name);

            if (target == null)
            {
                return;
            }

            var component = target.AddComponent<PositionComponent>();

            component.Delay = configuration.Delay;
            component.Speed = 20;
            component.MoveStart = configuration.PositionEnd;
            component.MoveEnd = configuration.PositionStart;
        }
    }
}
