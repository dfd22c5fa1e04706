// Stand-in for Unity's rendering, animation and audio: nothing is drawn or heard. Materials keep
// their properties, Graphics.Blit records the material on its destination, the animator enters
// states and calls their behaviours, audio sources remember the last sound played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
        // The material the last Blit into this texture used.
        public Material material;
    }

    public class Sprite : Object
    {
    }

    public class Shader : Object
    {
        public bool isSupported = true;

        public Shader(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void SetTexture(string name, Texture value)
        {
            properties[name] = value ? value.name : "none";
        }

        public void SetFloat(string name, float value)
        {
            properties[name] = value;
        }

        public void SetVector(string name, Vector4 value)
        {
            properties[name] = value;
        }

        public override string ToString()
        {
            return shader.name + string.Concat(properties.Select(p => " " + p.Key + "=" + p.Value));
        }
    }

    public static class Graphics
    {
        /// <summary>
        /// Unity draws source into dest through the material's shader; this stub ignores source and
        /// only stores mat on dest.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            dest.material = mat;
        }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects = true;
    }

    public class Camera : Behaviour
    {
        // What the camera rendered in the last frame.
        public RenderTexture targetTexture;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        public readonly List<int> triggers = new List<int>();
        public string state;

        /// <summary>
        /// Unity calls OnStateEnter during its animator update with the entered state's info; this
        /// stub calls every behaviour at once, with empty state info and layer 0.
        /// </summary>
        public void Play(string stateName)
        {
            if (!enabled)
                return;
            state = stateName;
            foreach (StateMachineBehaviour b in behaviours)
                b.OnStateEnter(this, new AnimatorStateInfo(), 0);
        }

        public void SetTrigger(int id)
        {
            triggers.Add(id);
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;

        public bool Play()
        {
            isPlaying = true;
            return true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
