/*
 * Shows debug text on screen. Write appends each message as a new line to a static string and
 * creates a holder object with this component on first use, and OnGUI draws the text across the
 * whole screen with a Clear button in the lower-right corner.
 */
using UnityEngine;

namespace MobileAds
{
    public class ScreenWriter : MonoBehaviour
    {
        private static string logMessage;
        private static ScreenWriter instance;

        public static void Write(System.Object message)
        {
            if (instance == null)
            {
                instance = new GameObject("DebugMessagesHolder").AddComponent(typeof(ScreenWriter)) as ScreenWriter;
                logMessage += "\nDebugMessages instance created on DebugMessagesHolder";
            }
            logMessage += "\n" + message;
        }

        void OnGUI()
        {
            if (logMessage != null)
            {
                GUI.Label(new Rect(0, 0, Screen.width, Screen.height), logMessage);

                if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 100, 100, 100), "Clear"))
                {
                    // Setting null hides both the label and the button until the next Write.
                    logMessage = null;
                }
            }
        }
    }
}
