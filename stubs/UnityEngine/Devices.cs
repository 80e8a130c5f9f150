// Stand-in of the Unity engine's animation, sound and particles: no device, what one would play
// goes to the log. Not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;

        internal override Component CloneFor(GameObject owner)
        {
            var a = (Animator)base.CloneFor(owner);
            a.parameters = new Dictionary<string, object>(parameters);
            return a;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) => PlayerLoop.Log("sound: " + clip?.name);
    }

    public class ParticleSystem : Component
    {
        public float startSize;
    }
}
