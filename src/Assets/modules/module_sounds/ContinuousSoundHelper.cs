/*
 * Plays a clip on a loop through an AudioSource added beside a helper component, scales its volume
 * and can fade it out. playWithVolume must build the helper, since it adds the source that the
 * volumeMultiplier setter writes to. fadeOut starts a coroutine on the helper that lowers the
 * multiplier each frame and then calls stop, which stops and destroys the source and the helper.
 */
namespace Assets.modules.module_sounds
{
    using System;
    using System.Collections;
    using UnityEngine;

    [Serializable]
    public class ContinuousSoundInfo
    {
        public AudioClip clip;
        public float volume;

        public ContinuousSoundInfo(AudioClip clip, float volume)
        {
            this.clip = clip;
            this.volume = volume;
        }
    }

    public class ContinuousSoundHelper : MonoBehaviour
    {
        private AudioSource source;
        private float volume;
        private float _volumeMultiplier = 1f;

        public float volumeMultiplier
        {
            get { return this._volumeMultiplier; }
            set
            {
                this._volumeMultiplier = value;
                this.source.volume = this.volume * value;
            }
        }

        public static ContinuousSoundHelper playWithVolume(GameObject target, ContinuousSoundInfo info, float volume)
        {
            var helper = target.AddComponent<ContinuousSoundHelper>();
            helper.source = target.AddComponent<AudioSource>();
            helper.source.clip = info.clip;
            helper.source.loop = true;
            // Base volume is the clip's volume times the caller's, e.g. 0.8 × 0.5 = 0.4; a
            // multiplier of 0.5 then plays at 0.2.
            helper.volume = info.volume * volume;
            helper.volumeMultiplier = 1f;
            helper.source.Play();
            return helper;
        }

        public void fadeOut(float seconds)
        {
            this.StartCoroutine(this.fade(seconds));
        }

        private IEnumerator fade(float seconds)
        {
            var from = this.volumeMultiplier;
            // A duration of zero or less skips the loop and stops at once.
            for (var t = 0f; t < seconds; t += Time.deltaTime)
            {
                this.volumeMultiplier = from * (1 - t / seconds);
                yield return null;
            }
            this.stop();
        }

        public void stop()
        {
            this.source.Stop();
            Destroy(this.source);
            Destroy(this);
        }
    }
}
