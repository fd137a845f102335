/*
 * Plays the ParticleSystem on the same object on request. When stopAfterTime is nonzero, it cuts
 * emission to zero that many seconds later. Awake must run before StartParticle.
 */
using UnityEngine;

namespace Tangram {
    public class ParticleController : MonoBehaviour {
        [SerializeField]
        private float stopAfterTime = 0;
        private float timer;

        private ParticleSystem system;
        private bool playing;

        void Awake() {
            system = GetComponent<ParticleSystem>();
        }

        void Update() {
            // A stopAfterTime of 0 turns off the timed cutoff entirely.
            if(stopAfterTime != 0 && playing) {
                timer += Time.deltaTime;
                if(timer >= stopAfterTime) {
                    playing = false;
                    timer = 0;
                    system.emissionRate = 0;
                }
            }
        }

        public void StartParticle() {
            system.Play();
            playing = true;
        }

        public void StopParticle() {
            system.emissionRate = 0;
            playing = false;
        }
    }

}
