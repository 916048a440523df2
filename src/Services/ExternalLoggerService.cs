namespace Assets.Scripts.Services {
  using Assets.Scripts.Common.Services;
  using UnityEngine;

  public class ExternalLoggerService {
    private static ExternalLoggerService instance;

    public ExternalLoggerService() {
    }

    public static ExternalLoggerService Instance {
      get {
        // Created on first access; later calls return that same instance.
        return instance ?? (instance = new ExternalLoggerService());
      }
    }

    public void Log(string text, string stackTrace, LogType type) {
      // The message and its stack trace are forwarded, behind a fixed prefix.
      LoggerService.Log("ExternalLoggerComponent -> HandleLog: " + text + "\n" + stackTrace);
    }
  }
}
