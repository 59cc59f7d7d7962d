// Stand-in for UnityEngine's rendering and audio components (engine host; not rebuilt): values are kept, nothing is drawn or heard.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
        private System.Collections.Generic.Dictionary<string, Color> m_Colors = new System.Collections.Generic.Dictionary<string, Color>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
            m_Colors = new System.Collections.Generic.Dictionary<string, Color>(source.m_Colors);
        }

        public void SetColor(string propertyName, Color value)
        {
            m_Colors[propertyName] = value;
        }
    }

    /// <summary>Holds one shared default material; reading materials/material gives this renderer its own copies (once).</summary>
    public class Renderer : Component
    {
        private static readonly Material s_Default = new Material { name = "Default-Material" };
        private Material[] m_Shared = { s_Default };
        private bool m_Instanced;

        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    Material[] own = new Material[m_Shared.Length];
                    for (int i = 0; i < own.Length; i++)
                    {
                        own[i] = m_Shared[i] == null ? null : new Material(m_Shared[i]) { name = m_Shared[i].name + " (Instance)" };
                    }
                    m_Shared = own;
                    m_Instanced = true;
                }
                return (Material[])m_Shared.Clone();
            }
        }
    }

    public class TrailRenderer : Renderer
    {
    }

    /// <summary>Legacy particle settings kept as values; nothing is emitted.</summary>
    public class ParticleSystem : Component
    {
        public float startSize = 1f;
        public float startSpeed = 5f;
        public float startRotation;

        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip built here reports a length of one second unless internal code changes this
        /// field. Unity's AudioClip.length is the clip's real duration in seconds.
        /// </summary>
        internal float m_Length = 1f;

        public AudioClip()
        {
        }

        public float length
        {
            get { return m_Length; }
        }
    }

    /// <summary>Silent source: keeps its settings.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play()
        {
        }
    }

    public class AudioListener : Behaviour
    {
    }
}
