// Stand-in for the Unity engine's animation, audio, particle, text-mesh, sprite and inspector
// attribute types: they keep the values the game sets, and nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    /// <summary>
    /// Keeps its parameters; no animation plays, so no state is current.
    /// </summary>
    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.integers = new Dictionary<string, int>(integers);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Always false in this stub. Unity compares the name with the state that is playing.
        /// </summary>
        public bool IsName(string name)
        {
            return false;
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Does nothing here, where Unity plays the default clip.
        /// </summary>
        public void Play()
        {
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// Only named by a using directive of the game's scripts.
    /// </summary>
    public class AudioMixer : Object
    {
    }
}
