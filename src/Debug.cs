using System;
using System.Diagnostics;
using UnityEngine;

    //
    // Summary:
    //     Class containing methods to ease debugging while developing a game.
    public static class Debug
    {
        //
        // Summary:
        //     In the Build Settings dialog there is a check box called "Development Build".
        public static bool isDebugBuild
        {
            // Not conditional, so it stays available in every build.
            get
            {
                return UnityEngine.Debug.isDebugBuild;
            }
        }

        /// <summary>
        /// With ENABLE_LOG undefined the compiler drops every call, including evaluation of its
        /// arguments.
        /// </summary>
        [Conditional("ENABLE_LOG")]
        public static void Log(object message)
        {
          // The web player sends messages to the browser console through ExternalCall instead of
          // the Unity log.
          if(gPTBuffer.deviceType == (int)DEVICE_TYPE.PERLA_WEBPLAYER)
          {
            Application.ExternalCall("console.log", message);
          }
          else
          {
            UnityEngine.Debug.Log(message);
          }
        }

        [Conditional("ENABLE_LOG")]
        public static void Log(object message, UnityEngine.Object context)
        {
            UnityEngine.Debug.Log(message, context);
        }

        //
        // Summary:
        //     A variant of Debug.Log that logs an error message to the console.
        //
        // Parameters:
        //   message:
        //     String or object to be converted to string representation for display.
        [Conditional("ENABLE_LOG")]
        public static void LogError(object message)
        {
            UnityEngine.Debug.LogError(message);
        }

        //
        // Summary:
        //     A variant of Debug.LogError. Adds a second Object argument that you can use
        //     as a context for the log message.
        //
        // Parameters:
        //   message:
        //     String or object to be converted to string representation for display.
        //
        //   context:
        //     Object to which the message applies.
        [Conditional("ENABLE_LOG")]
        public static void LogError(object message, UnityEngine.Object context)
        {
            UnityEngine.Debug.LogError(message, context);
        }

        //
        // Summary:
        //     A variant of Debug.Log that logs a warning message to the console.
        //
        // Parameters:
        //   message:
        //     String or object to be converted to string representation for display.
        [Conditional("ENABLE_LOG")]
        public static void LogWarning(object message)
        {
            // The message is converted with ToString here, so it must be non-null.
            UnityEngine.Debug.LogWarning(message.ToString());
        }

        [Conditional("ENABLE_LOG")]
        public static void LogWarningFormat(string format, params object[] args)
        {            
            UnityEngine.Debug.LogWarningFormat(format, args);
        }
        //
        // Summary:
        //     A variant of Debug.LogWarning. Adds a second Object argument that you can use
        //     as a context for the log message.
        //
        // Parameters:
        //   message:
        //     String or object to be converted to string representation for display.
        //
        //   context:
        //     Object to which the message applies.
        [Conditional("ENABLE_LOG")]
        public static void LogWarning(object message, UnityEngine.Object context)
        {
            UnityEngine.Debug.LogWarning(message.ToString(), context);
        }

        [Conditional("ENABLE_LOG")]
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true)
        {
            UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
        }

        [Conditional("ENABLE_LOG")]
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f, bool depthTest = true)
        {
            UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest);
        }

        [Conditional("ENABLE_LOG")]
        public static void Assert(bool condition)
        {
            // Throws only in builds defining ENABLE_LOG; elsewhere the condition is never
            // evaluated.
            if(condition == false)
            {
                throw new Exception();
            }
        }

        [Conditional("ENABLE_LOG")]
        public static void LogException(Exception e)
        {
            UnityEngine.Debug.LogException(e);
        }
    }
