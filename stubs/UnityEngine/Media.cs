// A plain stand-in for the Unity engine's art, sound and animation: there is no renderer, audio
// or animator; each asset is its name, a played sound is a line of output, and an Animation only
// remembers the clip it last played.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) => Console.WriteLine("audio: " + clip.name);
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        internal AnimationClip playing;

        public void Play() => playing = clip;
    }
}
