// Stand-in for the Unity engine (not the engine itself): sound, sprites, animators, particles and the
// camera; art and sound are blank named placeholders, and nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class AudioClip : Object {
    }

    public class Sprite : Object {
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1;
        private bool playing;
        internal List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying {
            get { return playing && isActiveAndEnabled; }
        }

        public void Play() {
            if (isActiveAndEnabled) {
                playing = true;
                played.Add(clip);
            }
        }

        public void Stop() {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip) {
            if (isActiveAndEnabled)
                played.Add(clip);
        }
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public bool enabled = true;
    }

    /// <summary>
    /// Keeps the triggers and bools that the scripts set; controller stands for the animation clips.
    /// </summary>
    public class Animator : Behaviour {
        internal List<string> triggers = new List<string>();
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal Action<string> controller;

        public void SetTrigger(string name) {
            triggers.Add(name);
            if (controller != null)
                controller(name);
        }

        public void SetBool(string name, bool value) {
            bools[name] = value;
        }
    }

    public class ParticleSystem : Component {
        public EmissionModule emission;
        internal int particleCount;

        public void Emit(int count) {
            particleCount += count;
        }

        public struct EmissionModule {
            public MinMaxCurve rate;
        }

        public struct MinMaxCurve {
            public float constantMax;
        }
    }

    public class Canvas : Behaviour {
        public Camera worldCamera;
    }

    /// <summary>
    /// A plain orthographic camera: a screen point maps to the world by the camera's x and y.
    /// </summary>
    public class Camera : Behaviour {
        public static Camera main {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            Vector3 p = transform.position;
            return new Vector3(position.x + p.x, position.y + p.y, p.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position) {
            Vector3 p = transform.position;
            return new Ray { origin = new Vector3(position.x + p.x, position.y + p.y, p.z), direction = Vector3.forward };
        }
    }
}
