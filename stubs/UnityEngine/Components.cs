// Stand-in for UnityEngine's built-in components (not Unity): they keep what they are given so that
// the host can print it, and draw, animate and play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Placeholder art: a sprite is only its name.</summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
    }

    /// <summary>Keeps its parameters; a trigger stays set, as no state machine takes it.</summary>
    public class Animator : Behaviour
    {
        // Made on first use, so that a copied prefab's animator doesn't share its parameters.
        Dictionary<string, bool> values;

        public Dictionary<string, bool> parameters => values ??= new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
        }
    }
}
