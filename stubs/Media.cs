// Stand-in for the Unity engine's sound, animation, art assets and UI (UnityEngine,
// UnityEngine.UI). Not Unity: nothing is rendered or heard; each sound that plays, pauses or stops
// and each text that changes is one line on the screen (FrameLoop.Show). Assets are named blanks.
namespace UnityEngine
{
    // The renderer's animation is not rebuilt: parameters set here change nothing on the screen.
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value)
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            FrameLoop.Show(gameObject.name + " plays " + clip.name);
        }

        public void Pause()
        {
            FrameLoop.Show(gameObject.name + " pauses " + clip.name);
        }

        public void UnPause()
        {
            FrameLoop.Show(gameObject.name + " resumes " + clip.name);
        }

        public void Stop()
        {
            FrameLoop.Show(gameObject.name + " stops " + clip.name);
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material(string name)
        {
            this.name = name;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shownText = "";

        public string text
        {
            get { return shownText; }
            set
            {
                if (shownText != value)
                {
                    FrameLoop.Show(gameObject.name + " text: " + value);
                }
                shownText = value;
            }
        }
    }

    public class Image : Behaviour
    {
    }

    public class Slider : Behaviour
    {
    }
}
