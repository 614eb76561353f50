/*
 * Wraps the XACT audio runtime. It loads one engine, a sound bank and two wave banks, then plays
 * cues by name, either flat or placed in 3D relative to a listener. update(Camera) moves the
 * listener to the camera and also pumps the engine, so it has to run every frame. The positional
 * overloads build or take an AudioEmitter and apply 3D before playback, and apply3D places a cue
 * again relative to the listener.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace lolKitty
{
    class AudioManager
    {
        private AudioEngine m_engine;
        private SoundBank m_soundBank;
        private WaveBank m_waveBank;
        private WaveBank m_musicWaveBank;
        private AudioListener m_listener = new AudioListener();
        private float m_zoom = 1.0f;
        
        public AudioManager()
        {
            // The engine is created first because each bank constructor takes it.
            m_engine = new AudioEngine("Content\\lolkitty_audio.xgs");
            m_soundBank = new SoundBank(m_engine, "Content\\Sound Bank.xsb");
            m_musicWaveBank = new WaveBank(m_engine, "Content\\Music Wave Bank.xwb");
            m_waveBank = new WaveBank(m_engine, "Content\\Wave Bank.xwb");
        }

        /// <summary>
        /// A null camera leaves the listener where it was, but the engine is still pumped.
        /// </summary>
        public void update(Camera c)
        {
            if (c != null)
            {
                Vector2 cV = c.getPosition();
                // The listener sits at z = -10, so emitters that the Vector2 overload places on
                // the z = 0 plane are 10 units in front of it.
                m_listener.Position = new Vector3(cV, -10.0f);
                // Up is -Y because screen Y grows downward, and Forward points toward the emitter
                // plane.
                m_listener.Up = new Vector3(0.0f, -1.0f, 0.0f);
                m_listener.Forward = new Vector3(0.0f, 0.0f, 1.0f);
                m_listener.Velocity = Vector3.Zero;
            }

            if (m_engine != null)
            {
                m_engine.Update();
            }
        }

        public Cue playAndDispose(string cueName)
        {
            if (m_soundBank != null)
            {

                Cue sound = m_soundBank.GetCue(cueName);
                sound.Play();
                return sound;
            }
            return null;
        }

        public Cue playAndDispose(string cueName, Vector2 position)
        {
            AudioEmitter emitter = new AudioEmitter();

            emitter.Position = new Vector3(position, 0f);
            emitter.Up = new Vector3(0.0f, -1.0f, 0.0f);
            emitter.Forward = new Vector3(0.0f, 0.0f, 1.0f);

            return playAndDispose(cueName, emitter);
        }

        public Cue playAndDispose(string cueName, AudioEmitter emitter)
        {
            if (m_soundBank != null)
            {
                Cue sound = m_soundBank.GetCue(cueName);

                // Apply3D is called before Play so the cue starts with its spatial settings
                // already in place.
                sound.Apply3D(m_listener, emitter);
                sound.Play();
                
                return sound;
            }
            return null;
        }

        public void apply3D(Cue c, AudioEmitter emitter)
        {
            // Scales the emitter's offset from the listener by 1/m_zoom. With the listener at
            // (0,0,-10), the emitter at (100,0,0) and zoom 2, the emitter becomes (50,0,-5). The
            // caller's emitter object is changed in place.
            emitter.Position -= m_listener.Position;
            emitter.Position /= m_zoom;
            emitter.Position += m_listener.Position;
            c.Apply3D(m_listener, emitter);
        }
    }
}
