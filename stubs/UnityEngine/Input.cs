// Stand-in for the Unity engine (not the engine itself): input, time and the application, as the example
// host sets them before each frame.
using System;

namespace UnityEngine {
    public enum KeyCode { Mouse0 }

    public static class Input {
        public static Vector3 mousePosition;
        public static Gyroscope gyro = new Gyroscope();
        internal static bool held, down;

        public static bool anyKeyDown { get; internal set; }

        public static bool GetKey(KeyCode key) {
            return key == KeyCode.Mouse0 && held;
        }

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && down;
        }
    }

    public class Gyroscope {
        public bool enabled;
        public Vector3 gravity;
    }

    public static class SystemInfo {
        public static bool supportsGyroscope { get; internal set; }
    }

    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Application {
        public static void Quit() {
            Engine.quit = true;
        }

        /// <summary>
        /// This stub only prints the URL to the console, unlike Unity, which opens it in the
        /// browser.
        /// </summary>
        public static void OpenURL(string url) {
            Console.WriteLine("OpenURL " + url);
        }
    }
}
