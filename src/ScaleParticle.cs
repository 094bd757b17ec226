/*
 * Once at Start, multiplies the chosen legacy particle emitter and animator settings by the
 * object's world x scale. Each boolean field turns on one setting, and only the x part of
 * lossyScale is read.
 */
using UnityEngine;

/// <summary>
/// 调整粒子属性以方便调整大小
/// </summary>
public class ScaleParticle : MonoBehaviour {
    public bool EmitterSize;
    public bool EmitterWorldV;
    public bool EmitterLocalV;
    public bool EmitterRndV;
    public bool AnimatorWRA;
    public bool AnimatorLRA;
    public bool AnimatorRndForce;
    public bool AnimatorForce;

    private ParticleEmitter _emitter;
    private ParticleAnimator _animator;
    static private System.Type AnimatorType = typeof(ParticleAnimator);

    /// <summary>
    /// Looked up on first use and cached; the lookup repeats only while the stored value is null.
    /// </summary>
    private ParticleEmitter emitter {
        get {
            if (this._emitter == null) {
                _emitter = this.particleEmitter;
            }
            return _emitter;
        }
    }
    private ParticleAnimator animator {
        get {
            if (this._animator == null) {
                _animator = this.gameObject.GetComponent(AnimatorType) as ParticleAnimator;
            }
            return _animator;
        }
    }

    /// <summary>
    /// Runs once, multiplying the component values in place, so later scale changes are not
    /// applied.
    /// </summary>
    void Start() {
        // E.g. a world x scale of 2 doubles each chosen value and 0.5 halves it.
        float scale = this.transform.lossyScale.x;

        if (this.EmitterSize) {
            this.emitter.maxSize *= scale;
            this.emitter.minSize *= scale;
        }

        if (this.EmitterWorldV) {
            this.emitter.worldVelocity *= scale;
        }

        if (this.EmitterLocalV) {
            this.emitter.localVelocity *= scale;
        }

        if (this.EmitterRndV) {
            this.emitter.rndVelocity *= scale;
        }

        if (this.AnimatorWRA) {
            this.animator.worldRotationAxis *= scale;
        }

        if (this.AnimatorLRA) {
            this.animator.localRotationAxis *= scale;
        }

        if (this.AnimatorRndForce) {
            this.animator.rndForce *= scale;
        }

        if (this.AnimatorForce) {
            this.animator.force *= scale;
        }
    }
}
