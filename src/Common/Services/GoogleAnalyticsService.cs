/*
 * Wraps a GoogleAnalyticsV3 component for screen and event logging. Each construction runs
 * Initialize, which reuses a scene object tagged GoogleAnalytics if it carries the component.
 * Otherwise it configures the loaded prefab, instantiates it, tags it and parents it under the
 * ServiceContainer object when one exists. LogScreen and LogEvent forward to the component when
 * the field is set and log a message when it is not.
 */
using System;

using UnityEngine;

namespace Assets.Scripts.Common.Services {
  public class GoogleAnalyticsService {
    private GoogleAnalyticsV3 googleAnalytics;
		
    public GoogleAnalyticsService() {
			
      Initialize();
    }

    /// <summary>
    /// Returns a new instance on every call. After the first creation the tagged scene object is
    /// found, so no second copy is instantiated.
    /// </summary>
    public static GoogleAnalyticsService Instance() {
      return new GoogleAnalyticsService();
    }

    private void Initialize() {
      try {
        // Encontro o objeto do Google Analytics na Scene...
        GameObject googleAnalyticsObject = GameObject.FindGameObjectWithTag("GoogleAnalytics");

        if (googleAnalyticsObject != null)
        {
          googleAnalytics = googleAnalyticsObject.GetComponent<GoogleAnalyticsV3>();

          if (googleAnalytics != null)
            return;
        }

        // Ops... não encontro o objeto do Google Analytics na Scene, mando criar um novo...
        var googleAnalyticsPrefab = Resources.Load("prefabs/common/google_analytics", typeof(GameObject)) as GameObject;

        if (googleAnalyticsPrefab == null) {
          LoggerService.Log("GoogleAnalyticsService -> googleAnalyticsPrefab is null.");
          return;
        }

        // If the prefab has no GoogleAnalyticsV3, this is null, SetConfiguration throws, and the
        // catch below logs the message.
        googleAnalytics = googleAnalyticsPrefab.GetComponent<GoogleAnalyticsV3>();
        // The values are written to the prefab asset before instantiation, so the clone starts
        // with them.
        SetConfiguration(googleAnalytics); // Configuro o objeto do Google Analytics...
                
        // Agora crio o objeto do Google Analytics na cena...
        googleAnalyticsObject = UnityEngine.Object.Instantiate(googleAnalyticsPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                
        if (googleAnalyticsObject == null) {
          LoggerService.Log("GoogleAnalyticsService -> googleAnalyticsObject is null.");
          return;
        }
                
        googleAnalyticsObject.name = "SVC Google Analytics";
        // The tag lets later Initialize calls find this object instead of creating another.
        googleAnalyticsObject.tag = "GoogleAnalytics";
                
        // Colocando o objeto no ServiceContainer...
        var serviceContainer = GameObject.FindGameObjectWithTag("ServiceContainer");

        if (serviceContainer != null) {
          googleAnalyticsObject.transform.parent = serviceContainer.transform;
        }
                
        // Agora pego o componente do objeto na Scene...
        googleAnalytics = googleAnalyticsObject.GetComponent<GoogleAnalyticsV3>();

        if (googleAnalytics == null) {
          LoggerService.Log("GoogleAnalyticsService -> googleAnalytics is null.");
        }
      }
      catch (Exception ex) {
        // Failures are only logged, so the Log methods must cope with a null component.
        LoggerService.Log(ex.Message);
      }
    }

    public void LogScreen(string screen) {
      if (googleAnalytics != null)
        googleAnalytics.LogScreen(screen);
      else
        LoggerService.Log("GoogleAnalyticsService -> LogScreen -> googleAnalytics is null.");
    }

    public void LogEvent(string category, string action, string label) {
      if (googleAnalytics != null)
        googleAnalytics.LogEvent(category, action, label, 0);
      else
        LoggerService.Log("GoogleAnalyticsService -> LogEvent -> googleAnalytics is null.");
    }

    private void SetConfiguration(GoogleAnalyticsV3 target) {
      target.androidTrackingCode = "UA-XXXXXXXX-X";
      target.IOSTrackingCode = "UA-XXXXXXXX-X";
      target.otherTrackingCode = "UA-XXXXXXXX-X";

      target.productName = "Move the blocks";
      target.bundleIdentifier = "com.example.runekeeper";
      target.bundleVersion = ClientIdentityService.GetClientVersion();
    }
  }
}
