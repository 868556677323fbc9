/*
 * Keeps at most one looping sound per component. Every play variant funnels into playWithTarget,
 * which starts a ContinuousSoundHelper only when none is held. fadeOut and stop release the held
 * helper so that a later play can start again.
 */
namespace Assets.modules.module_sounds
{
    using UnityEngine;

    public class ContinuousSoundPlayer : MonoBehaviour
    {
        [SerializeField]
        private float defaultPlayVolume = 1f;
        [SerializeField]
        private ContinuousSoundInfo soundInfo;
        [SerializeField]
        private bool playOnEnable;

        /// <summary>
        /// Handle to the sound this component started; while it tests true, further play calls are
        /// ignored.
        /// </summary>
        ContinuousSoundHelper playingAudio;

        /// <summary>
        /// Only stores settings, so playOnEnable acts on the next OnEnable after this call.
        /// </summary>
        public void init(ContinuousSoundInfo soundInfo, bool playOnEnable = false)
        {
            this.soundInfo = soundInfo;
            this.playOnEnable = playOnEnable;
        }

        public void play()
        {
            this.playWithVolume(this.defaultPlayVolume);
        }

        public void playWithVolume(float volume)
        {
            this.playWithTarget(this.gameObject, volume);
        }

        public void playWithTarget(GameObject target, float volume = 1)
        {
            // Guard stops a second call from starting an overlapping copy.
            if (this.playingAudio)
                return;
            this.playingAudio = ContinuousSoundHelper.playWithVolume(target, this.soundInfo, volume);
        }

        public void fadeOut()
        {
            if (this.playingAudio)
            {
                this.playingAudio.fadeOut(0.2f);
                // Cleared at once, so a new play can start while the old sound is still fading.
                this.playingAudio = null;
            }
        }

        public void stop()
        {
            if (this.playingAudio)
            {
                this.playingAudio.stop();
                this.playingAudio = null;
            }
        }

        public void OnEnable()
        {
            if (this.playOnEnable)
            {
                this.play();
            }
        }

        public void setVolume(float volume)
        {
            if (this.playingAudio)
            {
                // Does nothing when no sound is held, and the value is not kept for the next play.
                this.playingAudio.volumeMultiplier = volume;
            }
        }
    }
}
