using UnityEngine;

/// <summary>
/// The shine particles that each finished tool bursts.
/// </summary>
[RequireComponent(typeof(ParticleEmitter))]
public class EmitShineParticles : MonoBehaviour {

	public static EmitShineParticles Instance;

	void Awake () {
		Instance = this;
	}

	public void EmitTheParticles () {
		GetComponent<ParticleEmitter>().Emit();
	}
}
