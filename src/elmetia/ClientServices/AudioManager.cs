/*
 * Plays background music and sound effects through two separate AudioSource components and
 * triggers phone vibration when the config allows it. Awake registers the object as a static
 * instance and subscribes to the default button-click message, so every such click plays the
 * default click clip.
 */
using UnityEngine;
using SysaRix;
using SysaRix.EG_Unity;

namespace ElmeTia.ClientServices
{
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager Instance;

        public AudioSource ASMusic;
        public AudioSource ASSoundEffect;

        public AudioClip HomeMusic;
        public AudioClip GameplayMusic;
        public AudioClip MouseFormMusic;
        public AudioClip GameplayClimbTowerMusic;

        public AudioClip HammerHit;
        public AudioClip DefaultBtnClickSound;
        public AudioClip MouseOutSound;
        public AudioClip MouseInSound;
        public AudioClip SmallMCatch;
        public AudioClip SmallMGetCoins;
        public AudioClip BigMCatch;
        public AudioClip MouseReadyGO;
        public AudioClip GetItmes;

        private void Awake()
        {
            // The static instance is set in Awake, so if several of these objects are loaded, the
            // last one to wake is the one in use.
            Instance = this;
            MessageCenterExtensions.AddTypeObserver("BtnDefaultClickSound.MSG_ButtonClick", OnDefaultBtnClickSound);
        }

        public void SetMusicVolume(float value)
        {
            ASMusic.volume = value;
        }

        public void SetSoundEffectVolume(float value)
        {
            ASSoundEffect.volume = value;
        }

        public void PlayMusic(string acStr)
        {
        }

        /// <summary>
        /// Music loops and replaces whatever clip was playing before, so only one music track
        /// sounds at a time.
        /// </summary>
        public void PlayMusic(AudioClip ac)
        {
            ASMusic.loop = true;
            ASMusic.clip = ac;
            ASMusic.Play();
        }

        public void PlaySoundEffect(string acStr)
        {
        }

        public void PlaySoundEffect(AudioClip ac)
        {
            ASSoundEffect.loop = false;
            // PlayOneShot lets effects overlap on the same source instead of cutting each other
            // off.
            ASSoundEffect.PlayOneShot(ac);
        }

        public void PhoneVibrate()
        {
            // Vibration is skipped whenever IsOnVibration is false in the app config.
            if (AppConfig.Value.IsOnVibration == false)
            {
                return;
            }
            Handheld.Vibrate();
        }

        private void OnDefaultBtnClickSound(object arg)
        {
            ASSoundEffect.PlayOneShot(DefaultBtnClickSound);
        }
    }
}
